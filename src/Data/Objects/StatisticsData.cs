namespace Dradavex.MyBoardGameCollection.Data.Objects;

public class StatisticsData
{
    public int UniqueGamesPlayed { get; set; }
    public int GamesPlayed { get; set; }
    public int TimePlayedInMinutes { get; set; }
    public string MostPopularGames { get; set; }
    public string MostPopularLocations { get; set; }
    public string MostPopularPlayers { get; set; }

    /// <summary>
    /// The total time split for display, e.g. 135 minutes gives 2 hours and 15 minutes.
    /// </summary>
    public int TimePlayedHours => TimePlayedInMinutes / 60;
    public int TimePlayedMinutes => TimePlayedInMinutes % 60;
}
