/*
 * Code-behind for a consent popup page that builds its compiled XAML layout and binds it to a view
 * model resolved through ServiceHelper.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.Views.Base;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ConsentPopupPage : BasePopupPage
{
	public ConsentPopupPage()
	{
		InitializeComponent();
		// Assigned after the XAML elements exist, so their bindings resolve against this view
		// model.
		this.BindingContext = ServiceHelper.GetViewModel<ConsentPopupViewModel>();
	}
}
