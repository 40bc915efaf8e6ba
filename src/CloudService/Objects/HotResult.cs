/*
 * Hot list reply, where Items has no initializer and stays null until assigned.
 */
using Dradavex.MyBoardGameCollection.CloudService.Objects.Base;

namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class HotResult : Result
{
    public List<HotResultItem> Items { get; set; }
}
