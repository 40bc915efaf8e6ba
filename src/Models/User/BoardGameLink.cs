using System.ComponentModel.DataAnnotations.Schema;
using Dradavex.MyBoardGameCollection.Models.Base;
using Dradavex.MyBoardGameCollection.Models.Enumerations;

namespace Dradavex.MyBoardGameCollection.Models.User;

[Table("_bg_BoardGameLink")]
public class BoardGameLink : UserEntity
{
    /// <summary>
    /// Join row between a game and a linked id, qualified by LinkType.
    /// </summary>
    public string? BoardGameId { get; set; }
    public string? LinkId { get; set; }
    public LinkTypes LinkType { get; set; }
}
