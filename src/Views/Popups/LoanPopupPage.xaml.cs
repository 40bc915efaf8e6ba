/*
 * Compiled-XAML popup page whose constructor builds its controls, then binds them to a
 * LoanPopupViewModel obtained from ServiceHelper.
 */
using Microsoft.Maui.Controls.Xaml;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LoanPopupPage : BasePopupPage
{
    public LoanPopupPage()
    {
        InitializeComponent();
        // Assigned after InitializeComponent, so the XAML bindings created there resolve against
        // this view model.
        BindingContext = ServiceHelper.GetViewModel<LoanPopupViewModel>();
    }
}
