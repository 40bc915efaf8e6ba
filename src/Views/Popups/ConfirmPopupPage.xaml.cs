/*
 * Popup page that loads its compiled XAML layout, then binds it to a ConfirmPopupViewModel
 * obtained through the service helper.
 */
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ConfirmPopupPage : BasePopupPage
{
	public ConfirmPopupPage()
	{
		InitializeComponent();
		BindingContext = Maui.Helpers.ServiceHelper.GetViewModel<ConfirmPopupViewModel>();
	}
}
