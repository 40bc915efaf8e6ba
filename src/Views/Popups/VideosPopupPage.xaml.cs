/*
 * Code-behind for the videos popup: it builds the XAML-defined controls, then binds them to a
 * VideosPopupViewModel obtained through ServiceHelper.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups
{
	public partial class VideosPopupPage : BasePopupPage
	{
		public VideosPopupPage()
		{
			InitializeComponent();

            BindingContext = ServiceHelper.GetViewModel<VideosPopupViewModel>();
		}
	}
}
