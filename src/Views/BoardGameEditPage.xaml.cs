/*
 * Sets up the board game edit page with a view model from ServiceHelper, then, after that view
 * model loads its data, adjusts the page on the main thread: Android shows the nav bar only for
 * existing items, and iOS gives new items a single save button.
 */
using Dradavex.MyBoardGameCollection.Controls;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views;

public partial class BoardGameEditPage : BaseContentPage
{
	public override StackLayout AdLayout => AdContent;

	public BoardGameEditPage()
	{
		InitializeComponent();
		
		BindingContext = ServiceHelper.GetViewModel<BoardGameEditViewModel>();
	}

	protected override void OnBindingContextChanged()
	{
		base.OnBindingContextChanged();

		if (BindingContext is not BoardGameEditViewModel ctx) return;

		// The null check stops later binding-context changes from replacing a callback that is
		// already assigned.
		if (ctx is { OnAfterDataLoad: null })
		{
			ctx.OnAfterDataLoad = () =>
			{
				MainThread.BeginInvokeOnMainThread(() =>
				{
					if (DeviceInfo.Platform == DevicePlatform.Android)
					{
						Shell.SetNavBarIsVisible(this, !ctx.Item.IsNew);	
					}

					if (DeviceInfo.Platform == DevicePlatform.iOS && ctx.Item.IsNew)
					{
						ToolbarItems.Clear();
						ToolbarItems.Add(new GlyphToolbarItem(AppResources.Save, "\uF12C", ctx.AddCommand, null));
					}
				});
			};
		}
	}
}
