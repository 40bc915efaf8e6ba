/*
 * Best-ranked games reply, where Items starts as an empty list and cannot be replaced.
 */
using Dradavex.MyBoardGameCollection.CloudService.Objects.Base;

namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class BestResult : Result
{
    public List<BestResultItem> Items { get; } = [];
}
