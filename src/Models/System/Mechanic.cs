/*
 * Lookup entity in table _bg_Mechanic with a cloud id and a name. Two static members give fixed
 * identifiers for cooperative play, one as a string and one as an integer.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Models.System;

[Table("_bg_Mechanic")]
public class Mechanic : CloudSystemEntity
{
    public static string CooperativePlayId => "pY12pkYlEiW6qONTOKptw";
    public static int CooperativePlay => 2023;

    public string? Name { get; set; }

    public override string ToString() => Name;
}
