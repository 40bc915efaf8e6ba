/*
 * On the shell's first appearance only, preloads an interstitial ad when App.Ads allows ads, and a
 * reward ad when premium hasn't been bought; both checks are independent, so both ads can load.
 */
using Dradavex.MyBoardGameCollection.Interfaces;
using Dradavex.MyBoardGameCollection.Maui.Helpers;

namespace Dradavex.MyBoardGameCollection.Maui.Views;

public partial class MainShell
{
    /// <summary>
    /// Set on the first OnAppearing so later appearances skip the ad preloading.
    /// </summary>
    private bool _hasRun;

    public MainShell()
    {
        Helper.LogDebug("MainShell.Constructor");

        InitializeComponent();

        Helper.LogDebug("MainShell.Constructor B");
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (_hasRun == false)
        {
            _hasRun = true;

            if (App.Ads.ShowAds())
                ServiceHelper.GetService<IAd>().LoadInterstitialAd();

            if (App.HasBoughtPremium == false)
                ServiceHelper.GetService<IAd>().LoadRewardAd();
        }
    }

    protected override bool OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }
}
