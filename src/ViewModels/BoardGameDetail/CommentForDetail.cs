/*
 * Bindable state for one page of comments on a game detail: the current page's Items, its
 * PageNumber, HasPrevious and HasNext flags for paging, and IsLoading, all kept in the base value
 * store.
 */
using System.Collections.Generic;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail
{
    public class CommentForDetail : ModelBase
    {
        public CommentForDetail()
        {
        }

        /// <summary>
        /// Nothing here keeps PageNumber, HasPrevious and HasNext consistent; whoever loads a page
        /// sets all three.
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

        public IEnumerable<CommentForList> Items
        {
            get { return GetValue<IEnumerable<CommentForList>>(); }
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
