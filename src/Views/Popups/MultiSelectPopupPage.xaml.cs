/*
 * Builds the multi-select popup page, loads its XAML layout, then binds it to a view model
 * obtained through the service helper.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

public partial class MultiSelectPopupPage : BasePopupPage
{
    public MultiSelectPopupPage()
    {
        InitializeComponent();
        // Assigned after InitializeComponent, so the bindings declared in the XAML pick up this
        // view model.
        BindingContext = ServiceHelper.GetViewModel<MultiSelectPopupViewModel>();
    }
}
