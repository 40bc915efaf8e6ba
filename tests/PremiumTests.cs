/*
 * Checks the premium rules against a store that holds test purchases, an ad director that counts
 * actions, and a reward tracker that holds ad-free time. The constructor gives each test a fresh
 * phone data folder and clears the static premium flag, so no test sees another's purchase.
 * Services are registered only on the first run because ServiceHelper stays set across tests in
 * the shared "phone" collection.
 */
using Android.StandIn;
using Dradavex.MyBoardGameCollection;
using Dradavex.MyBoardGameCollection.Interfaces;
using Dradavex.MyBoardGameCollection.Maui;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Objects;
using Dradavex.MyBoardGameCollection.Objects.Enumerations;
using Microsoft.Extensions.DependencyInjection;
using Plugin.InAppBilling;
using Xunit;
using AdType = Dradavex.MyBoardGameCollection.Objects.AdDirector.AdType;

namespace MyBoardGameCollection.Tests;

/// <summary>
/// The premium rules: the store is asked for the purchase, ads are shown by count unless premium, and
/// premium actions are paid with ad-free time or lead to the purchase popup.
/// </summary>
[Collection("phone")]
public class PremiumTests
{
    /// <summary>
    /// The product id whose presence in the store counts as premium; any other id leaves the user
    /// without premium.
    /// </summary>
    private const string Premium = "dradavex.myboardgamecollection.premium";

    public PremiumTests()
    {
        // A new GUID folder under the temp path ("N" gives 32 hex digits with no hyphens), so
        // stored settings and times start empty for each test.
        Phone.Install(Path.Combine(Path.GetTempPath(), "premium-tests", Guid.NewGuid().ToString("N")));
        // The flag is static and outlives a test that sets it, so it is reset here.
        App.HasBoughtPremium = false;
        if (ServiceHelper.Services == null)
            ServiceHelper.Initialize(new ServiceCollection().AddSingleton<IAd, Ad>().BuildServiceProvider());
    }

    [Fact]
    public async Task WithoutAPurchaseNothingIsBoughtOrRestored()
    {
        // Disposing the returned handle takes the purchase back out of the store when the test
        // ends.
        using var other = Store.AddTestPurchase("another.product");

        var bought = await PurchaseHelper.Purchase();
        var restored = await PurchaseHelper.RestorePurchases();

        Assert.False(bought.ResultValue);
        Assert.Equal("Not purchased.", bought.Message);
        Assert.False(restored.ResultValue);
        Assert.Equal("No purchases found.", restored.Message);
        Assert.False(await PurchaseHelper.HasPurchased());
        // The cached answer is also false, so a failed restore stores no premium.
        Assert.False(PurchaseHelper.HasPurchasedCached());
    }

    [Fact]
    public async Task AnOwnedPurchaseIsRestoredAndRemembered()
    {
        using var premium = Store.AddTestPurchase(Premium);

        // Restore finds the owned premium product; the cached check after it shows the result was
        // stored, and Purchase then also succeeds.
        Assert.True((await PurchaseHelper.RestorePurchases()).ResultValue);
        Assert.True(await PurchaseHelper.HasPurchased());
        Assert.True(PurchaseHelper.HasPurchasedCached());
        Assert.True((await PurchaseHelper.Purchase()).ResultValue);
    }

    [Theory]
    [InlineData(AdType.Detail, 0, 8)]
    [InlineData(AdType.Detail, 12, 5)]
    [InlineData(AdType.Detail, 100, 4)]
    [InlineData(AdType.ExternalLink, 0, 5)]
    [InlineData(AdType.ExternalLink, 40, 3)]
    public void AnInterstitialComesAfterItsCountOfActions(AdType adType, int launchCount, int actionsBeforeAd)
    {
        // The count of actions before an ad falls as launches rise: 8 at launch 0, 5 at launch 12,
        // 4 at launch 100 for a detail view.
        AppSettings.LaunchCount = launchCount;
        var ads = new AdDirector();

        for (var i = 0; i < actionsBeforeAd; i++)
        {
            Assert.False(ads.WillShowInterstitial(adType));
            ads.ShowInterstitial(adType);
        }
        // At launch 12, for example, five detail actions pass with no ad and the sixth is due;
        // after it is shown the count starts again, so the next check is false.
        Assert.True(ads.WillShowInterstitial(adType));
        ads.ShowInterstitial(adType);
        Assert.False(ads.WillShowInterstitial(adType));
    }

    [Fact]
    public void PremiumShowsNoAds()
    {
        AppSettings.LaunchCount = 100;
        var ads = new AdDirector();
        // Four detail actions at launch 100 bring the next one to its ad, so the false results
        // below come from premium alone.
        for (var i = 0; i < 4; i++)
            ads.ShowInterstitial(AdType.Detail);

        App.HasBoughtPremium = true;

        Assert.False(ads.ShowAds());
        Assert.False(ads.WillShowInterstitial(AdType.Detail));
    }

    [Fact]
    public void APremiumActionIsPaidWithAdFreeTimeOrByPremium()
    {
        var tracker = RewardTracker.Create();
        var done = 0;

        // Grants ad-free time with no navigation service; the image search is then paid from that
        // time.
        tracker.EarnedAdFree(null);
        Assert.True(tracker.DoPremiumAction(PremiumActions.ImageSearch, null, () => done++));
        // A new tracker reads the time back from storage; the range allows a minute boundary to
        // pass during the test.
        Assert.InRange(RewardTracker.Create().AdFreeTotalMinutesRemaining, 299, 300);

        App.HasBoughtPremium = true;
        Assert.True(RewardTracker.Create().DoPremiumAction(PremiumActions.SortList, null, () => done++));
        Assert.Equal(2, done);
    }

    [Fact]
    public void APremiumActionWithoutTimeOpensThePurchasePopup()
    {
        if (Microsoft.Maui.Controls.Application.Current is not App)
            Phone.Launch<MainApplication, MainActivity>();
        var done = 0;

        // Runs on the UI thread because the refused action opens a popup; it returns false and
        // does not run the callback.
        Phone.UiThread.Invoke(() =>
            Assert.False(RewardTracker.Create().DoPremiumAction(PremiumActions.SortList, new INavigationService(), () => done++)));
        // Waits until the UI thread has settled, with a ten-second limit, so the popup push has
        // finished before the stack is read.
        Phone.UiThread.WaitIdle(TimeSpan.FromMilliseconds(200), TimeSpan.FromSeconds(10));

        Assert.Equal(0, done);
        Assert.IsType<Dradavex.MyBoardGameCollection.Views.Popups.PurchasePopupPage>(Mopups.Services.MopupService.Instance.PopupStack.Last());
    }
}
