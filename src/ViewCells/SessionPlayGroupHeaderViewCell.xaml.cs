/*
 * Header cell for a grouped play-session list that refreshes its name label and item count
 * whenever a new group is bound.
 */
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.PlaySessionList;

namespace Dradavex.MyBoardGameCollection.ViewCells;

public partial class SessionPlayGroupHeaderViewCell : Grid {
    public SessionPlayGroupHeaderViewCell() {
        InitializeComponent();
    }

    protected override void OnBindingContextChanged() {
        base.OnBindingContextChanged();
        if (BindingContext is not null) {
            // The direct cast throws if the context is any other type; a null context leaves the
            // previous text in place.
            UpdateView(((ForListGrouped<PlaySessionForList>)BindingContext));
        }
    }

    private void UpdateView(ForListGrouped<PlaySessionForList> item) {
        HeaderText.Text = item.Name;
        // Writes into the first span, so the markup must define at least one span.
        ItemCount.FormattedText.Spans[0].Text = item.Count.ToString();
    }
}
