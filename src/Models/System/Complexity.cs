/*
 * Named complexity band in table _bg_Complexity whose lower and upper bounds are integers scaled
 * by 1000, the same suffix form as BoardGame.Weight_x1000.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Models.System;

[Table("_bg_Complexity")]
public class Complexity : SystemEntity
{
    public string? Name { get; set; }
    public int Max_x1000 { get; set; }
    public int Min_x1000 { get; set; }

    public override string ToString() => Name;
}
