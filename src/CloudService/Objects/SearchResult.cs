/*
 * Search reply where Results starts as an empty list, so zero hits need no null check.
 */
using Dradavex.MyBoardGameCollection.CloudService.Objects.Base;

namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class SearchResult : Result
{
    public List<SearchResultItem> Results { get; set; } = [];
}
