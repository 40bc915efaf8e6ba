/*
 * User-defined language in table _bg_Language with a two-letter code and a name that ToString
 * returns.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Models.User;

[Table("_bg_Language")]
public class Language : UserEntity
{
    public string? TwoLetterCode { get; set; }
    public string? Name { get; set; }

    public override string ToString() => Name;
}
