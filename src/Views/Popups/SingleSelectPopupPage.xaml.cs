/*
 * Popup page that resolves its view model through the service helper and calls the view model's
 * Select whenever the list selection changes.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

public partial class SingleSelectPopupPage
{
    public SingleSelectPopupPage()
    {
        InitializeComponent();
        // One instance serves as both the binding context and the handler's target, so they share
        // state.
        BindingContext = ViewModel = ServiceHelper.GetViewModel<SingleSelectPopupViewModel>();
    }

    public SingleSelectPopupViewModel ViewModel { get; }

    private void SfListView_SelectionChanged(object sender, Syncfusion.Maui.ListView.ItemSelectionChangedEventArgs e)
    {
        // The handler returns before Select finishes, because the returned task is not awaited.
        ViewModel.Select().ConfigureAwait(false);
    }
}
