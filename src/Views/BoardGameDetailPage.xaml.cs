/*
 * Shows the details of a board game from a view model resolved through the service helper, with an
 * ad slot and an interstitial ad each time the page appears. When that view model becomes the
 * binding context, a callback is attached once. After data loads, the callback sets the floating
 * button, navigation bar and toolbar items by platform and by whether the item came from the
 * cloud. Leaving the page shows the tab bar again.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.Views.Base;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.Controls;
using Dradavex.MyBoardGameCollection.Maui;
using Dradavex.MyBoardGameCollection.Objects;

namespace Dradavex.MyBoardGameCollection.Views;

/// <summary>
/// Page zeigt BoardGameDetails
/// </summary>
public partial class BoardGameDetailPage : BaseContentPage
{
    #region Fields

    public override StackLayout AdLayout => AdContent;
    #endregion

    #region Constructor

    public BoardGameDetailPage()
    {
        InitializeComponent();

        // Setting the context here runs OnBindingContextChanged, which attaches the load callback.
        this.BindingContext = ServiceHelper.GetViewModel<BoardGameDetailViewModel>();
    }

    #endregion
    #region Overrides

    protected override void OnAppearing()
    {
        base.OnAppearing();
        App.Ads.ShowInterstitial(AdDirector.AdType.Detail);
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Application.Current is assumed non-null by the null-forgiving operator.
        Shell.SetTabBarIsVisible(Application.Current!.MainPage, true);

    }
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        // The null check keeps an existing callback from being replaced if the context is set
        // again.
        if(this.BindingContext is BoardGameDetailViewModel vm && 
            vm.OnAfterDataLoad == null)
        {
            vm.OnAfterDataLoad = () =>
            {
                // On iOS the button is always hidden here.
                this.fab.IsVisible = DeviceInfo.Platform == DevicePlatform.Android && !vm.FromCloud;

                if (DeviceInfo.Platform != DevicePlatform.iOS)
                {
                    // The navigation bar change is posted to the main thread and skipped on iOS.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        Shell.SetNavBarIsVisible(this, !vm.FromCloud);
                    });
                }
                // The empty-toolbar check stops items from being added twice when data loads
                // again. Cloud items, new items and a null item get no toolbar items.
                if (!vm.FromCloud && this.ToolbarItems.Count == 0 && vm.Item != null && !vm.Item.IsNew)
                {
                    if (DeviceInfo.Platform != DevicePlatform.Android)
                    {
                        // Outside Android, editing moves to the toolbar and the floating button is
                        // hidden.
                        this.ToolbarItems.Add(new GlyphToolbarItem(
                            string.Format(AppResources.Edit, "").Trim(),
                            "\uF3EB", vm.EditCommand));
                        this.fab.IsVisible = false;
                    }
                    else
                    {
                        this.fab.IsVisible = !vm.FromCloud;
                    }
                    this.ToolbarItems.Add(new GlyphToolbarItem(AppResources.Delete, "喝",
                        new Command(o =>
                        {
                            // Passes the toolbar parameter through to the view model's delete
                            // command.
                            vm.DeleteCommand.Execute(o);
                        })));
                }
            };

        }
    }
    #endregion
}
