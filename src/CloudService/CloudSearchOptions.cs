/*
 * Gathers the criteria of one game search: a free-text query, mechanic, category and type filters,
 * optional player, age, playtime, year and weight bounds, a page number and a sort order. The int?
 * bounds stay null until set, and Page is 0 by default.
 */
namespace Dradavex.MyBoardGameCollection.CloudService;
using Models.System;

public class CloudSearchOptions
{
    public bool HasAdvancedSearch { get ;set ;}
    public string Query { get ;set ;}
    public Mechanic[] Mechanics { get ;set ;}
    public Category[] Categories { get ;set ;}
    public GameType[] Types { get ;set ;}
    public int? MinPlayers { get ;set ;}
    public int? MaxPlayers { get ;set ;}
    public int? MinAge { get ;set ;}
    public int? MinPlaytime { get ;set ;}
    public int? MaxPlaytime { get ;set ;}
    public int? PublishedYear { get ;set ;}
    public int? MinWeight { get ;set ;}
    public int? MaxWeight { get ;set ;}
    public int Page { get ;set ;}
    public SortGamesBy SortBy { get ; set ; }

        public enum SortGamesBy
        {
            Default,
            Rank,
            Title
        }
}
