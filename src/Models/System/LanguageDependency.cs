/*
 * Lookup entity in table _bg_LanguageDependency with a short name, a long text and an integer
 * level; ToString returns the short name.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Models.System;

[Table("_bg_LanguageDependency")]
public class LanguageDependency : SystemEntity
{
    public string? Name { get; set; }
    public string? TextLong { get; set; }
    public int DependencyLevel { get; set; }

    public override string ToString() => Name;
}
