/*
 * Video list reply, where Items starts as an empty list that callers may replace.
 */
using Dradavex.MyBoardGameCollection.CloudService.Objects.Base;

namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class VideoResult : Result
{
    public List<VideoResultItem> Items { get; set; } = [];
}
