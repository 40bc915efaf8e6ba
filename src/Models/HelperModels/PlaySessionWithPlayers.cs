/*
 * Unmapped view of one play session that holds the same fields as a stored PlaySession, plus
 * PlayersAsString, which carries the session's players as one string so a list can show them
 * without loading PlaySessionPlayer rows.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dradavex.MyBoardGameCollection.Models.HelperModels
{
    [NotMapped]
    public class PlaySessionWithPlayers
    {
        public string? Id { get; set; }
        public string? Notes { get; set; }
        public DateTime PlayedOn { get; set; }
        public bool HasFinishedGame { get; set; }
        public int TimePlayedInMinutes { get; set; }
        public string? PlayedGameTitle { get; set; }
        public string? PlayedGameId { get; set; }
        public string? LocationId { get; set; }
        public string? LocationName { get; set; }
        public string? PlayersAsString { get; set; }
        public int NumberOfPlays { get; set; }
    }
}
