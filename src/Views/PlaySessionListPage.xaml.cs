/*
 * Page for a play session list view model that, the first time it appears, adds a statistics
 * toolbar item and passes fab with the refresh and add commands to the base page.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Dradavex.MyBoardGameCollection.Controls;
using Dradavex.MyBoardGameCollection.Maui.Views.Base;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels;

namespace Dradavex.MyBoardGameCollection.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PlaySessionListPage : MbgcContentPage<PlaySessionListViewModel>
	{
		public override StackLayout AdLayout => AdContent;

		public PlaySessionListPage()
		{
			InitializeComponent();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// OnAppearing runs each time the page is shown, so any existing toolbar item means
			// setup already ran and items would otherwise be added twice.
			if (ToolbarItems.Count > 0)
			{
				return;
			}

			ToolbarItems.Add(new GlyphToolbarItem(AppResources.Statistics, "\uF128", ViewModel.ShowStatsCommand, null));
			AddToolbarItemsForList(fab, ViewModel.RefreshCommand, ViewModel.AddCommand);
		}
	}
}
