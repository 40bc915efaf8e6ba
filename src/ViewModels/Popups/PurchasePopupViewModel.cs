/*
 * Backs the premium and rewards popup: it shows how long the app stays ad-free and offers a
 * purchase, a restore of earlier purchases and a rewarded video. Purchase and restore both go
 * through PurchaseHelper. On success they set App.HasBoughtPremium, publish
 * PurchasePremiumStateChangedEvent and show a toast, and both then close the popup. The reward
 * path loads an ad if needed, shows it, and passes RewardEarned as the callback that records the
 * reward with App.RewardTracker. On iOS the popup closes right after the ad is shown; on Android
 * it closes from the reward callback.
 */
using Controls.UserDialogs.Maui;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class PurchasePopupViewModel : ViewModelBase
{
    public string? AdFreeUntil
    {
        get => GetValue<string?>();
        set => SetValue(value);
    }

    public ICommand OnWatchRewardVideoCommand => GetCommand(async () => await OnWatchRewardVideo());
    public ICommand RestorePurchasesCommand => GetCommand(async () => await RestorePurchases());
    public ICommand PurchaseCommand => GetCommand(async () => await ContinuePurchaseProcess(true));
    public ICommand CancelCommand => GetCommand(async () => await Close());
    public ICommand ClosePopupCommand => GetCommand(async () => await NavigationService.GoBackAsync());

    public PurchasePopupViewModel(INavigationService navigationService, 
        IEventAggregator eventAggregator,
        IUserDialogs? userDialogs) :
        base(navigationService, eventAggregator, userDialogs)
    {
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        VisualizeReward();
    }

    private async Task RestorePurchases()
    {
        // UserDialogs may be null, so the loading indicator is optional. The finally block hides
        // it and closes the popup on success, failure and exceptions alike.
        var waitDialog = UserDialogs?.Loading();
        try
        {
            var result = await PurchaseHelper.RestorePurchases();
            // A null result and a false ResultValue are reported separately; only a true value
            // marks premium as bought.
            if (result == null)
            {
                ShowToast("Unexpected error.");
                return;
            }
            if (!result.ResultValue)
            {
                ShowToast(result.Message ?? "No error description");
                return;
            }
            // The flag is set before publishing, so subscribers see the new state.
            App.HasBoughtPremium = true;
            PublishEvent<PurchasePremiumStateChangedEvent>();
            ShowToast(Resources.Strings.AppResources.UpgradeResultBought);
        }
        finally
        {
            waitDialog?.Hide();
            await Close();
        }
    }

    /// <summary>
    /// Does nothing when isYes is false; PurchaseCommand always passes true.
    /// </summary>
    private async Task ContinuePurchaseProcess(bool isYes)
    {
        if (isYes)
        {
            var result = await PurchaseHelper.Purchase();
            if (result == null)
            {
                ShowToast("Unexpected error.");
            }
            else if (!result.ResultValue)
            {
                ShowToast(result.Message ?? "No error description");
            }
            else
            {
                App.HasBoughtPremium = true;
                PublishEvent<PurchasePremiumStateChangedEvent>();
                ShowToast(Resources.Strings.AppResources.UpgradeResultBought);
            }
            await Close();
        }
    }

    private async Task OnWatchRewardVideo()
    {
        // When no reward ad is ready, one load is started and the check repeats after 500 ms. If
        // the ad is still not ready, the no-rewards message is shown.
        if (!App.Ads.IsRewardAdAvailable())
        {
            App.Ads.LoadRewardAd();
            await Task.Delay(500);
        }
        if (!App.Ads.IsRewardAdAvailable())
        {
            await ShowInfoPopupAsync(Resources.Strings.AppResources.Rewards, Resources.Strings.AppResources.NoRewardsAvailable);
        }
        else
        {
            App.Ads.ShowReward(RewardEarned);
            // On iOS the popup closes as soon as the ad is shown, without waiting for the reward.
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                await Close().ConfigureAwait(false);
            }
        }
    }

    private void RewardEarned()
    {
        App.RewardTracker.EarnedAdFree(EventAggregator);
        if (DeviceInfo.Platform == DevicePlatform.Android)
        {
            // Close is started without being awaited, because this callback is synchronous.
            Close().ConfigureAwait(false);
        }
    }

    private void VisualizeReward()
    {
        // A null or already past end time shows "-". Otherwise the date and time are joined with a
        // space, using the current culture's long formats.
        if (App.RewardTracker.AddFreeUntilProjected == null ||
            App.RewardTracker.AddFreeUntilProjected < DateTime.Now)
        {
            AdFreeUntil = "-";
            return;
        }
        AdFreeUntil = App.RewardTracker.AddFreeUntilProjected.Value.ToLongDateString() + " " +
                      App.RewardTracker.AddFreeUntilProjected.Value.ToLongTimeString();
    }
}
