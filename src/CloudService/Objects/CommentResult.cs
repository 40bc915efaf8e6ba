/*
 * One page of comments with its page number, a result count and whether more pages follow.
 */
using Dradavex.MyBoardGameCollection.CloudService.Objects.Base;

namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class CommentResult : Result
{
    public int PageNumber { get; set; }
    public List<CommentResultItem> Items { get; set; }
    public int ResultCount { get; set; }
    public bool HasMore { get; set; }
}
