/*
 * Bindable state for one page of Reddit posts on a game detail, shaped like the comment holder:
 * the current page's RedditPost Items, its PageNumber, HasPrevious and HasNext flags, and
 * IsLoading.
 */
using System.Collections.Generic;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameAtlas.Objects;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail
{
    public class RedditPostForDetail : ModelBase
    {
        public RedditPostForDetail()
        {
        }

        /// <summary>
        /// Nothing here keeps PageNumber and the two paging flags consistent; the loader sets all
        /// three together.
        /// </summary>
        public int PageNumber
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }

        public bool HasNext
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public IEnumerable<RedditPost> Items
        {
            get { return GetValue<IEnumerable<RedditPost>>(); }
            set { SetValue(value); }
        }

        public bool IsLoading
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public bool HasPrevious
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }
    }
}
