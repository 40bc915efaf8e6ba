/*
 * Builds a popup page from its XAML layout and binds it to a TextPopupViewModel obtained through
 * ServiceHelper.
 */
using Dradavex.MyBoardGameCollection.Controls;
using Microsoft.Maui.Graphics;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

public partial class TextPopupPage : BasePopupPage
{
	public TextPopupPage()
	{
		InitializeComponent();
		// The view model comes from ServiceHelper because the constructor takes no parameters to
		// receive it.
		BindingContext = ServiceHelper.GetViewModel<TextPopupViewModel>();
	}
}
