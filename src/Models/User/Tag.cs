/*
 * User tag in table _bg_Tag whose text and background colours are kept as hex strings. The two
 * Color properties parse those strings on each read and write them back through GetHexString, and
 * both are left out of storage and JSON.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.Maui.Graphics;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Models.User;

[Table("_bg_Tag")]
public class Tag : UserEntity
{
    public string? Name { get; set; }
    public string? Description { get; set; }
    public string? TextColorAsHex { get; set; }
    public string? BackgroundColorAsHex { get; set; }

    [SQLite.Ignore, NotMapped, Newtonsoft.Json.JsonIgnore]
    public Color TextColor
    {
        get
        {
            // An unset text colour reads as white, and that default is not written back to
            // TextColorAsHex.
            if (string.IsNullOrEmpty(TextColorAsHex))
                return Colors.White;

            return Color.FromArgb(TextColorAsHex);
        }
        set
        {
            TextColorAsHex = value.GetHexString();
        }
    }

    [SQLite.Ignore, NotMapped, Newtonsoft.Json.JsonIgnore]
    public Color Background
    {
        get
        {
            // An unset background reads as black; as with the text colour, the default stays
            // unstored.
            if (string.IsNullOrEmpty(BackgroundColorAsHex))
                return Colors.Black;

            return Color.FromArgb(BackgroundColorAsHex);
        }
        set
        {
            BackgroundColorAsHex = value.GetHexString();
        }
    }

    public override string ToString() => Name;
}
