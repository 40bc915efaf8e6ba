using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels.BoardGames;

/// <summary>
/// A row of the games list. Changes are shown by calling UpdateView, which the cell sets.
/// </summary>
public class BoardGameForList : ForListModel
{
    public bool IsDigital { get; set; }
    public bool IsFavorite { get; set; }
    public string Name { get; set; }
    public string NameToSortOn { get; set; }
    public int PublishedYear { get; set; }
    public string ImageUrl { get; set; }
    public int AveragePlayTimeInMinutesLow { get; set; }
    public int AveragePlayTimeInMinutesHigh { get; set; }
    public int NumberOfPlayersMinimum { get; set; }
    public int NumberOfPlayersMaximum { get; set; }
    public int MinimumAge { get; set; }
    public int ScoreInPercentage { get; set; }
    public int Weight_x1000 { get; set; }
    public string ParentGameId { get; set; }
    public string Edition { get; set; }

    /// <summary>
    /// "name¨textHex¨bgHex" per tag, joined by Helper.StringSplitString.
    /// </summary>
    public string Tags { get; set; }

    public bool IsExpansion { get; set; }
    public bool IsBelowParentInList { get; set; }
    public Action UpdateView { get; set; }
}
