/*
 * Most-played games reply, where Items starts empty and has no setter.
 */
using Dradavex.MyBoardGameCollection.CloudService.Objects.Base;

namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class TopPlayedResult : Result
{
    public List<TopPlayedResultItem> Items { get; } = [];
}
