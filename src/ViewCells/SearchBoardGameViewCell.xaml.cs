/*
 * Shows one board game search result in a grid and redraws it whenever the bound item raises
 * PropertyChanged. On each binding context change it detaches from the previous item, then
 * UpdateView subscribes and copies the item's values into the named child elements.
 */
using System.ComponentModel;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGamesSearch;

namespace Dradavex.MyBoardGameCollection.ViewCells
{
    public partial class SearchBoardGameViewCell : Grid
    {
        private BoardGameForSearch _boundItem;

        public SearchBoardGameViewCell()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The previous item is detached only when a different object replaces it, so rebinding
            // the same item keeps its handler.
            if (_boundItem != null && !ReferenceEquals(_boundItem, BindingContext))
                _boundItem.PropertyChanged -= Item_PropertyChanged;
            _boundItem = BindingContext as BoardGameForSearch;

            if (BindingContext != null)
                UpdateView((BoardGameForSearch)BindingContext);
        }

        private void UpdateView(BoardGameForSearch item)
        {
            Helper.LogDebug("SearchResult: " + item?.Name);

            // Removing before adding keeps a single handler, since UpdateView runs again on every
            // property change.
            item.PropertyChanged -= Item_PropertyChanged;
            item.PropertyChanged += Item_PropertyChanged;

            if (item.Background != null)
                Container.Background = (Brush)item.Background;
            else
                Container.Background = null;

            ImageUrl.Source = string.IsNullOrEmpty(item.ImageUrl) ? null : ImageSource.FromUri(new Uri(item.ImageUrl));
            NameLabel.Text = item.Name;
            YearLabel.Text = item.Year;

            // An empty score hides the label rather than showing an empty span.
            if (!string.IsNullOrEmpty(item.Score))
            {
                ScoreLabel.IsVisible = true;
                ScoreLabel.FormattedText.Spans[0].Text = item.Score;
            }
            else
                ScoreLabel.IsVisible = false;
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change redraws every field.
            UpdateView((BoardGameForSearch)sender);
        }
    }
}
