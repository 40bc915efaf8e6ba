/*
 * Person record in table _bg_Person with a name, notes and MbgcUsername; ToString returns the
 * name.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Models.User;

[Table("_bg_Person")]
public class Person : UserEntity
{
    public string? Name { get; set; }
    public string? MbgcUsername { get; set; }
    public string? Notes { get; set; }

    public override string ToString() => Name;
}
