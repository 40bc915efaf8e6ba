/*
 * Builds a popup page from compiled XAML and binds it to a view model obtained through
 * ServiceHelper.
 */
using Microsoft.Maui.Controls.Xaml;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class FilterPopupPage : BasePopupPage
{
	public FilterPopupPage()
	{
		this.InitializeComponent();
        // Assigned after InitializeComponent, so the XAML's controls already exist when their
        // bindings resolve against this view model.
        BindingContext = ServiceHelper.GetViewModel<FilterPopupViewModel>();
	}
}
