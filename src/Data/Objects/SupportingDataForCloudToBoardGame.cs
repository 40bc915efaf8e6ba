using Dradavex.MyBoardGameCollection.Models.System;

namespace Dradavex.MyBoardGameCollection.Data.Objects;

/// <summary>
/// Local ids for the cloud categories and mechanics of a game, and the complexity band of its weight.
/// </summary>
public class SupportingDataForCloudToBoardGame
{
    public string[] CategoryIds { get; set; }
    public string[] MechanicIds { get; set; }
    public Complexity Complexity { get; set; }
}
