/*
 * Bindable description of one media item tied to a board game: its id and display name, full and
 * thumbnail URLs, whether it is custom, its MediaTypes kind, the owning BoardGameId and whether
 * the main button shows. Every property goes through the base value store.
 */
using Dradavex.MyBoardGameCollection.Models.Enumerations;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail
{
    public class MediaForDetail : ModelBase
    {
        public MediaForDetail()
        {
        }

        public string Id
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public string Name
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public string Url
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public string UrlThumb
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public bool IsCustom
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public MediaTypes Type
        {
            get { return GetValue<MediaTypes>(); }
            set { SetValue(value); }
        }

        public string BoardGameId
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Set from outside; nothing in this class derives it from the other values.
        /// </summary>
        public bool ShowMainButton
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }
    }
}
