/*
 * List-item entry for one video: title text, language, duration as text, the VideoId, and both a
 * thumbnail and a full image URL, all plain properties.
 */
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail
{
    public class VideoForList : ForListModel
    {
        public VideoForList()
        {
        }

        public string Text { get; set; }
        public string Language { get; set; }
        public string Duration { get; set; }
        public string VideoId { get; set; }
        public string ImageUrlThumb { get; set; }
        public string ImageUrl { get; set; }
    }
}
