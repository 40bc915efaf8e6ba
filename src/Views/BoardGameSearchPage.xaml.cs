/*
 * Code-behind for a board game search page: it turns tab selection into view-model commands, and
 * on platforms other than Android and iOS it adds a refresh toolbar button that runs the search
 * command.
 */
namespace Dradavex.MyBoardGameCollection.Views;

using Dradavex.MyBoardGameCollection.Controls;
using Dradavex.MyBoardGameCollection.Maui.Views.Base;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.Resources.Strings;

using Microsoft.Maui.Controls.Xaml;
using Syncfusion.Maui.TabView;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BoardGameSearchPage : MbgcContentPage<BoardGameSearchViewModel>
{
	public override StackLayout AdLayout => AdContent;

	public BoardGameSearchPage()
	{
		InitializeComponent();
	}

	protected override void OnAppearing()
	{
		base.OnAppearing();

		// The empty-toolbar check stops each later appearance from adding another button.
		if (ToolbarItems.Count == 0 && DeviceInfo.Platform != DevicePlatform.Android && DeviceInfo.Platform != DevicePlatform.iOS)
		{
			ToolbarItems.Add(new GlyphToolbarItem(AppResources.Refresh.ToUpperInvariant(), "\uF450", ViewModel.SearchCommand));
		}
	}

	protected override void OnDisappearing()
	{
		base.OnDisappearing();
	}

	private void SfTabView_SelectionChanged(object sender, TabSelectionChangedEventArgs e)
	{
		// If the binding context is not this view model type, tab changes are ignored.
		if (BindingContext is BoardGameSearchViewModel viewModel)
		{
			// Indices must follow the XAML tab order; any index outside 0–3 runs nothing.
			switch (e.NewIndex)
			{
				case 0:
					viewModel.ShowSearchCommand.Execute(null);
					break;
				case 1:
					viewModel.ShowPopularCommand.Execute(null);
					break;
				case 2:
					viewModel.ShowBestCommand.Execute(null);
					break;
				case 3:
					viewModel.ShowTopPlayedCommand.Execute(null);
					break;
			}
		}
	}
}
