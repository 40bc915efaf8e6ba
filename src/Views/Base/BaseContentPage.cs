/*
 * Base page that keeps an optional ad slot in step with whether ads should show, and passes page
 * appearance to the bound view model. On appearing, it refreshes the ad slot and calls the view
 * model's OnNavigatedTo. It also subscribes the ad check to premium-state changes and registers
 * for reward messages. On disappearing, it unsubscribes and calls OnNavigatedFrom. When the page
 * is popped, it disposes the view model.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using Dradavex.MyBoardGameCollection.Controls;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Objects;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.Views.Base;

public class BaseContentPage : ContentPage
{
    /// <summary>
    /// Returns null here, so every ad step below does nothing unless a subclass overrides this with
    /// a real layout.
    /// </summary>
    public virtual StackLayout AdLayout 
    {
        get { return null; }
    }

    public BaseContentPage()
    {
        On<iOS>().SetUseSafeArea(true);
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        CheckForAdView();

        if (this.BindingContext is ViewModelBase vm)
        {
            vm.OnNavigatedTo(null);
            // A later premium purchase state change reruns CheckForAdView, so the slot is filled
            // or emptied without reopening the page.
            vm.SubscribeEvent<PurchasePremiumStateChangedEvent>(CheckForAdView);
        }

        Maui.Helpers.MessageHelper.Register<RewardTracker>(this, OnRewardAdded);
    }
    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        if (this.BindingContext is ViewModelBase vm)
        {
            vm.UnsubscribeEvent<PurchasePremiumStateChangedEvent>(CheckForAdView);
            vm.OnNavigatedFrom(null);
        }
    }

    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        base.OnNavigatedFrom(args);

        // A page taken off the stack is closed for good, so its view model stops handling events.
        if (args.NavigationType is NavigationType.Pop or NavigationType.PopToRoot && this.BindingContext is ViewModelBase vm)
            vm.Dispose();
    }

    /// <summary>
    /// When a reward arrives and ads should no longer show, the slot is emptied on the main thread,
    /// and only if it holds something.
    /// </summary>
    private void OnRewardAdded(RewardTracker rewardTracker)
    {
        bool show = MyBoardGameCollection.Maui.App.Ads.ShowAds();
        if (!show)
        {
            if (AdLayout?.Children.Count > 0)

                Device.BeginInvokeOnMainThread(
                    () =>
                {

                    AdLayout?.Children.Clear();
                });

        }
    }

    private void CheckForAdView()
    {
        // Clearing first means the slot ends up empty whenever ads are off, and holds at most the
        // one shared ad control when they are on.
        AdLayout?.Children.Clear();

        if (MyBoardGameCollection.Maui.App.Ads.ShowAds())
        {
            if (AdLayout?.Children.Count == 0)
                AdLayout?.Children.Add(MyBoardGameCollection.Maui.App.Ads.AdControl);
        }
    }

    /// <summary>
    /// Returns null by default, so subclasses without a floating button need not override it.
    /// </summary>
    protected virtual MyBoardGameCollection.Controls.FloatingActionButtonView GetFab()
    {
        return null;
    }
}
