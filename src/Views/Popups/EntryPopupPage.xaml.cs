/*
 * Builds an entry popup whose view model comes from the service helper, receives the shared
 * image-selected callback, and becomes the binding context.
 */
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

public partial class EntryPopupPage : BasePopupPage
{
    public static Action<string> OnImageSelected { get; internal set; }
    
    public EntryPopupPage()
    {
        InitializeComponent();
        var viewModel = Maui.Helpers.ServiceHelper.GetViewModel<ViewModels.Popups.EntryPopupViewModel>();
        // The static callback is read only here, so it must be set before constructing the page;
        // reassigning it later leaves this instance unchanged.
        viewModel.OnImageSelected = OnImageSelected;
        BindingContext = viewModel;
    }
}
