/*
 * Plain holder for one image search result: display text, accent color, full and thumbnail URLs,
 * host page and size label.
 */
namespace Dradavex.MyBoardGameCollection.Views.Popups.SelectImage.Objects
{
    public class Image
    {
        public string UrlThumb { get; set; }

        public string Url { get; set; }

        public string AccentColor { get; set; }

        public string OriginalWebsiteUrl { get; set; }

        public string Text { get; set; }

        public string ContentSize { get; set; }
    }
}
