/*
 * Page for the tag list view model that, on appearing, sets up list toolbar actions tied to the
 * view model's refresh and add commands.
 */
using Microsoft.Maui.Controls.Xaml;
using Dradavex.MyBoardGameCollection.Maui.Views.Base;
using Dradavex.MyBoardGameCollection.ViewModels;

namespace Dradavex.MyBoardGameCollection.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TagListPage : MbgcContentPage<TagListViewModel>
{
    public override Microsoft.Maui.Controls.StackLayout AdLayout => AdContent;
	
	public TagListPage()
	{		
		InitializeComponent();
	}

	protected override void OnAppearing()
	{
		base.OnAppearing();
		
		// OnAppearing can run each time the page is shown, so existing toolbar items mean setup
		// already happened and is skipped.
		if (ToolbarItems.Count > 0)
		{
			return;
		}
		
		AddToolbarItemsForList(fab, ViewModel.RefreshCommand, ViewModel.AddCommand);
	}
}
