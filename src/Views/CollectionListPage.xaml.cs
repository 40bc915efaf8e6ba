/*
 * Code-behind for a page bound to CollectionListViewModel; on appearing it passes the fab control
 * and the view model's refresh and add commands to a base-class helper.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Dradavex.MyBoardGameCollection.Maui.Views.Base;
using Dradavex.MyBoardGameCollection.ViewModels;

namespace Dradavex.MyBoardGameCollection.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CollectionListPage : MbgcContentPage<CollectionListViewModel>
{
    public override StackLayout AdLayout => AdContent;
    
    public CollectionListPage()
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // OnAppearing runs each time the page is shown, so the helper is called only while the
        // toolbar is still empty.
        if (ToolbarItems.Count > 0) return;
        AddToolbarItemsForList(fab, ViewModel.RefreshCommand, ViewModel.AddCommand);
    }
}
