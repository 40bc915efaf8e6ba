/*
 * Code-behind for the purchase popup: it builds the XAML controls, then binds them to a view model
 * resolved through ServiceHelper.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

public partial class PurchasePopupPage : BasePopupPage
{
    public PurchasePopupPage()
    {
        InitializeComponent();
        BindingContext = ServiceHelper.GetViewModel<PurchasePopupViewModel>();
    }
}
