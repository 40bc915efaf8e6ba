/*
 * Bindable holder for the video list on a detail page: the Items to show and an IsLoading flag,
 * with no paging, unlike the comment and Reddit holders.
 */
using System.Collections.Generic;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail
{
    public class VideoForDetail : ModelBase
    {
        public VideoForDetail()
        {
        }

        public IEnumerable<VideoForList> Items
        {
            get { return GetValue<IEnumerable<VideoForList>>(); }
            set { SetValue(value); }
        }

        public bool IsLoading
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }
    }
}
