/*
 * Stored play session in table _bg_PlaySession. It holds both the played game's id and its title,
 * and both the location's id and name, so the row carries the text as well as the reference; its
 * players are PlaySessionPlayer rows linked by PlaySessionId.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Models.User;

[Table("_bg_PlaySession")]
public class PlaySession : UserEntity
{
    public string? Notes { get; set; }
    public DateTime PlayedOn { get; set; }
    public bool HasFinishedGame { get; set; }
    public int TimePlayedInMinutes { get; set; }
    public string? PlayedGameTitle { get; set; }
    public string? PlayedGameId { get; set; }
    public string? LocationId { get; set; }
    public string? LocationName { get; set; }
    public int NumberOfPlays { get; set; }
}
