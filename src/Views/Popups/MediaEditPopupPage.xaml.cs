/*
 * Builds a popup page from its compiled XAML and binds it to a view model taken from the service
 * helper.
 */
using Microsoft.Maui.Controls.Xaml;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MediaEditPopupPage : BasePopupPage
{
    public MediaEditPopupPage()
    {
        this.InitializeComponent();
        // Set after InitializeComponent so the bindings built from the XAML use this view model as
        // their source.
        this.BindingContext = ServiceHelper.GetViewModel<MediaEditPopupViewModel>();
    }
}
