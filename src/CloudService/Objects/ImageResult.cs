/*
 * Image list reply where Items starts empty, so callers can enumerate it without a null check.
 */
using Dradavex.MyBoardGameCollection.CloudService.Objects.Base;

namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class ImageResult : Result
{
    public List<ImageResultItem> Items { get; set; } = [];
}
