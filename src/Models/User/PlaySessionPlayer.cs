/*
 * One player's result in a play session, stored in _bg_PlaySessionPlayer and linked to the session
 * by PlaySessionId; the score is free text, not a number.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Models.User;

[Table("_bg_PlaySessionPlayer")]
public class PlaySessionPlayer : UserEntity
{
    public string? Score { get; set; }
    public bool HasWon { get; set; }
    public string? Notes { get; set; }
    public string? ColorName { get; set; }
    public string? PlayerId { get; set; }
    public string? PlayerName { get; set; }
    public string? PlaySessionId { get; set; }
}
