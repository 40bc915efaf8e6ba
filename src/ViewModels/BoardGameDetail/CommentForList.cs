/*
 * Plain, non-notifying record of one comment: text, author name and rating as strings.
 */
namespace Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail
{
    public class CommentForList
    {
        public CommentForList()
        {
        }

        public string Text { get; set; }
        public string UserName { get; set; }
        public string Rating { get; set; }
    }
}
