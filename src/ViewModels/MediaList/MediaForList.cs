/*
 * List item for media. Name and Url go through the value store, while IsImage is a plain
 * auto-property that sends no change notification.
 */
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels.MediaList
{
    public class MediaForList : ForListModel
    {
        public string Name { get => GetValue<string>(); set => SetValue(value); }
        public string Url { get => GetValue<string>(); set => SetValue(value); }
        public bool IsImage { get; set; }
    }
}
