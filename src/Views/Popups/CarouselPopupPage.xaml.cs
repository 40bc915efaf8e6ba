/*
 * Builds a popup page from its XAML markup, then binds it to a carousel popup view model obtained
 * through the service helper.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

public partial class CarouselPopupPage : BasePopupPage
{
	public CarouselPopupPage()
	{
        InitializeComponent();

        BindingContext = ServiceHelper.GetViewModel<CarouselPopupViewModel>();
	}
}
