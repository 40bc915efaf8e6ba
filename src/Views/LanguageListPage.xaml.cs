/*
 * Gives the language list page its ad area and, on first appearance, passes the fab control and
 * the view model's refresh and add commands to AddToolbarItemsForList.
 */
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Maui.Views.Base;
using Dradavex.MyBoardGameCollection.ViewModels;

namespace Dradavex.MyBoardGameCollection.Views;

public partial class LanguageListPage : MbgcContentPage<LanguageListViewModel>
{
    public override StackLayout AdLayout => AdContent;

    public LanguageListPage() => InitializeComponent();

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // OnAppearing can run on each return to the page, so existing toolbar items mean setup
        // already ran; returning keeps the call from repeating.
        if (ToolbarItems.Count > 0)
            return;

        AddToolbarItemsForList(fab, ViewModel.RefreshCommand, ViewModel.AddCommand);
    }
}
