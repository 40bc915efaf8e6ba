/*
 * Code-behind for a popup page that loads its compiled XAML layout and binds it to a view model
 * looked up through a helper.
 */
namespace Dradavex.MyBoardGameCollection.Views.Popups;

using Microsoft.Maui.Controls.Xaml;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.Views.Base;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SearchFilterPopupPage : BasePopupPage
{
	public SearchFilterPopupPage()
	{
		this.InitializeComponent();
		// The view model comes from ServiceHelper, so the page keeps a parameterless constructor.
		this.BindingContext = ServiceHelper.GetViewModel<SearchFilterPopupViewModel>();
	}
}
