/*
 * Lookup entity for game types in table _bg_Type, with a cloud id and a name that ToString
 * returns.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Models.System;

[Table("_bg_Type")]
public class GameType : CloudSystemEntity
{
    public string? Name { get; set; }

    public override string ToString() => Name;
}
