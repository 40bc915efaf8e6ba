/*
 * Runs the board game list page: scroll events keep a record of the first visible row, the toolbar
 * is filled on the first appearance, and the alphabet control's jump index scrolls the list, with
 * animation only for short jumps.
 */
using System;
using Dradavex.MyBoardGameCollection.Controls;
using Dradavex.MyBoardGameCollection.Maui.Views.Base;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels;

using Microsoft.Maui.Controls;


namespace Dradavex.MyBoardGameCollection.Views;

public partial class BoardGameListPage : MbgcContentPage<BoardGameListViewModel>
{
	/// <summary>
	/// Set by the Scrolled handler and read to measure how far an alphabet jump would move.
	/// </summary>
	private int _currentFirstVisibleItemIndex;

	#nullable disable
	public override StackLayout AdLayout => AdContent;

	public BoardGameListPage()
    {
		InitializeComponent();
        collectionView.Scrolled += (_, e) => _currentFirstVisibleItemIndex = e.FirstVisibleItemIndex;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // OnAppearing runs on every appearance, so items are added only while the toolbar is still
        // empty.
        if (ToolbarItems.Count > 0) return;
        ToolbarItems.Add(new GlyphToolbarItem(AppResources.Random, "\uf76d", ViewModel.PickRandomCommand));
        ToolbarItems.Add(new GlyphToolbarItem(AppResources.Export, "\uf207", ViewModel.ExportCommand));
        
        AddToolbarItemsForList(fab, ViewModel.RefreshCommand, ViewModel.AddCommand);
    }

    private void AlphabetControl_OnScrollListToIndexEvent(object sender, int index)
    {
        if (BindingContext is BoardGameListViewModel viewModel && viewModel.CanFastJump())
        {
            // Example: from row 10, a jump to row 200 differs by 190 and scrolls instantly, while
            // a jump to row 60 differs by 50 and animates.
            if (Math.Abs(_currentFirstVisibleItemIndex - index) > 75)
            {
                collectionView.ScrollTo(index, position: ScrollToPosition.Start, animate: false);
            }
            else
            {
                collectionView.ScrollTo(index, position: ScrollToPosition.Start, animate: true);
            }
        }
    }
}
