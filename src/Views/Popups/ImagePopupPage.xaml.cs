/*
 * Builds the image popup from its markup, then binds it to an image popup view model fetched
 * through the service helper.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups;
public partial class ImagePopupPage : BasePopupPage
{
	public ImagePopupPage()
	{
		InitializeComponent();
		this.BindingContext = ServiceHelper.GetViewModel<ImagePopupViewModel>();
	}
}
