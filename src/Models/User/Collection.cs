/*
 * User collection in table _bg_Collection whose colour is stored as a hex string. The Color
 * property parses that string on each read and writes it back through GetHexString, and it is left
 * out of storage and JSON.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.Maui.Graphics;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Models.User;

[Table("_bg_Collection")]
public class Collection : UserEntity
{
    public string? Name { get; set; }
    public string? Description { get; set; }
    public string? ColorAsHex { get; set; }

    [SQLite.Ignore, NotMapped, Newtonsoft.Json.JsonIgnore]
    public Color? Color
    {
        get
        {
            // No hex text means no colour, so callers get null instead of a parse of an empty
            // string.
            if (string.IsNullOrEmpty(ColorAsHex))
                return null;

            return Color.FromArgb(ColorAsHex);
        }
        set
        {
            // Setting null clears the colour.
            ColorAsHex = value?.GetHexString();
        }
    }

    public override string ToString() => Name;
}
