/*
 * Page that logs and rethrows any failure while building its XAML layout, and on each appearance
 * sets a MoreListViewModel from the service helper as its binding context, then calls its
 * OnNavigatedTo with null.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views;

public partial class MoreListPage : BaseContentPage
{
    public override StackLayout? AdLayout => AdContent;
    
    public MoreListPage()
    {
        try
        {
            InitializeComponent();
        }
        catch (Exception e)
        {
            Helper.LogDebug(e);
            // A bare throw keeps the original stack trace after logging.
            throw;
        }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // This runs every time the page appears, so the binding context is replaced before the
        // view model is notified.
        BindingContext = ServiceHelper.GetViewModel<MoreListViewModel>();
        (BindingContext as MoreListViewModel)?.OnNavigatedTo(null);
    }
}
