/*
 * One comment, holding the user name, a rating held as text and the comment body.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class CommentResultItem
{
    public string UserName { get; set; }
    public string Rating { get; set; }
    public string Text { get; set; }
}
