// Stands in for the Plugin.MauiMTAdmob package (not served). This host has no ad network: no ad ever loads,
// so showing one does nothing and no reward is ever earned; the banner is an empty view.
using Plugin.MauiMTAdmob.Extra;

namespace Plugin.MauiMTAdmob
{
    public class MTEventArgs : EventArgs { }

    public interface IMauiMTAdmob
    {
        event EventHandler<MTEventArgs> OnUserEarnedReward;
        bool UserPersonalizedAds { get; set; }
        bool IsInterstitialLoaded();
        bool IsRewardedLoaded();
        void LoadInterstitial(string adUnitId);
        void LoadRewarded(string adUnitId, MTRewardedOptions options = null);
        void ShowInterstitial();
        void ShowRewarded();
    }

    public static class CrossMauiMTAdmob
    {
        public static IMauiMTAdmob Current { get; } = new NoAdNetwork();
    }

    internal class NoAdNetwork : IMauiMTAdmob
    {
        public event EventHandler<MTEventArgs> OnUserEarnedReward;
        public bool UserPersonalizedAds { get; set; }
        public bool IsInterstitialLoaded() => false;
        public bool IsRewardedLoaded() => false;
        public void LoadInterstitial(string adUnitId) { }
        public void LoadRewarded(string adUnitId, MTRewardedOptions options = null) { }
        public void ShowInterstitial() { }
        public void ShowRewarded() { }
    }

    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseMauiMTAdmob(this MauiAppBuilder builder) => builder;
    }
}

namespace Plugin.MauiMTAdmob.Extra
{
    public enum BannerSize { Banner, AnchoredAdaptive }

    public class MTRewardedOptions { }
}

namespace Plugin.MauiMTAdmob.Controls
{
    public class MTAdView : ContentView
    {
        public string AdsId { get; set; }
        public BannerSize AdSize { get; set; }
    }
}
