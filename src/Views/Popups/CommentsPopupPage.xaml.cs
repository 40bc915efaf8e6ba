/*
 * Builds the comments popup from its XAML and binds it to a view model from ServiceHelper.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

public partial class CommentsPopupPage : BasePopupPage
{
	public CommentsPopupPage()
	{
		InitializeComponent();

        // Set after InitializeComponent, so the controls built from XAML inherit this context.
        BindingContext = ServiceHelper.GetViewModel<CommentsPopupViewModel>();
	}
}
