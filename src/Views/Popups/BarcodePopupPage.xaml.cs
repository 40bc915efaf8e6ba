/*
 * Popup page code-behind whose constructor loads the compiled XAML, then binds the page to a
 * BarcodePopupViewModel obtained from ServiceHelper.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BarcodePopupPage : BasePopupPage
    {
        public BarcodePopupPage()
        {
            InitializeComponent();
            BindingContext = ServiceHelper.GetViewModel<BarcodePopupViewModel>();
        }
    }
}
