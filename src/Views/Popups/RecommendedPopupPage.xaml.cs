/*
 * Popup page that builds its XAML-compiled layout, then binds it to a RecommendedPopupViewModel
 * obtained from ServiceHelper.
 */
namespace Dradavex.MyBoardGameCollection.Views.Popups
{
    [global::Microsoft.Maui.Controls.Xaml.XamlCompilation(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
    public partial class RecommendedPopupPage : global::Dradavex.MyBoardGameCollection.Views.Base.BasePopupPage
    {
        
        public RecommendedPopupPage()
        {
            this.InitializeComponent();
            // Bindings declared in the XAML resolve against this view model once it is assigned
            // here.
            this.BindingContext = global::Dradavex.MyBoardGameCollection.Maui.Helpers.ServiceHelper.GetViewModel<ViewModels.Popups.RecommendedPopupViewModel>();
        }
    }
}
