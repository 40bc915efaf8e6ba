/*
 * Code-behind that, on first appearance, adds refresh and add toolbar actions bound to the view
 * model's commands.
 */
using Dradavex.MyBoardGameCollection.Maui.Views.Base;
using Dradavex.MyBoardGameCollection.ViewModels;

namespace Dradavex.MyBoardGameCollection.Views;

public partial class PersonListPage : MbgcContentPage<PersonListViewModel>
{
    public override StackLayout AdLayout
    {
        get { return AdContent; }
    }

    public PersonListPage()
    {
        InitializeComponent();
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();
        // OnAppearing runs on each showing; skipping when items already exist stops duplicate
        // toolbar actions.
        if (ToolbarItems.Count > 0)
        {
            return;
        }

        AddToolbarItemsForList(fab, ViewModel.RefreshCommand, ViewModel.AddCommand);
    }
}
