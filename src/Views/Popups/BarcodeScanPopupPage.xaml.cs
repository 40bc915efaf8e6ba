/*
 * Popup page code-behind whose constructor builds the compiled XAML layout, then sets the page's
 * binding context to a BarcodeScanPopupViewModel resolved through ServiceHelper.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BarcodeScanPopupPage : BasePopupPage
    {
        public BarcodeScanPopupPage()
        {
            InitializeComponent();
            BindingContext = ServiceHelper.GetViewModel<BarcodeScanPopupViewModel>();
        }
    }
}
