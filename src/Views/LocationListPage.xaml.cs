/*
 * Code-behind for the location list page; on appearing, it adds list toolbar items wired to the
 * view model's refresh and add commands.
 */
using System.Diagnostics.CodeAnalysis;
using Dradavex.MyBoardGameCollection.Maui.Views.Base;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.ViewModels.LocationList;

namespace Dradavex.MyBoardGameCollection.Views;

[SuppressMessage("ReSharper", "MemberCanBePrivate.Global", Justification="Be like this for MVVM")]
public partial class LocationListPage : MbgcContentPage<LocationListViewModel>
{
    public override StackLayout AdLayout => AdContent;

    public LocationListPage()
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // OnAppearing runs on every appearance, so this check keeps the toolbar items from being
        // added twice.
        if (ToolbarItems.Count > 0)
            return;

        AddToolbarItemsForList(fab, ViewModel.RefreshCommand, ViewModel.AddCommand);
    }
}
