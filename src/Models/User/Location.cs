/*
 * Place record in table _bg_Location with a name and notes; ToString returns the name.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Models.User;

[Table("_bg_Location")]
public class Location : UserEntity
{
    public string? Name { get; set; }
    public string? Notes { get; set; }

    public override string ToString() => Name;
}
