/*
 * Media item in table _bg_Media tied to a board game by BoardGameId, with a type, a name, a full
 * URL and an optional thumbnail URL.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Dradavex.MyBoardGameCollection.Models.Base;
using Dradavex.MyBoardGameCollection.Models.Enumerations;

namespace Dradavex.MyBoardGameCollection.Models.User;

[Table("_bg_Media")]
public class Media : UserEntity
{
    private string? _urlThumb;

    public string? Name { get; set; }
    public MediaTypes Type { get; set; }
    public string? UrlThumb
    {
        // With no thumbnail set, this reads as Url; setting null brings that fallback back.
        get => _urlThumb ?? Url;
        set => _urlThumb = value;
    }
    public string? Url { get; set; }
    public bool IsCustom { get; set; }
    public string? BoardGameId { get; set; }

    public override string ToString() => "Type: " + Type.ToString() + ". Name: " + Name;
}
