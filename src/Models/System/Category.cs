/*
 * Lookup entity in table _bg_Category with a cloud id and a name, which ToString returns.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Models.System;

[Table("_bg_Category")]
public class Category : CloudSystemEntity
{
    public string? Name { get; set; }

    public override string ToString() => Name;
}
