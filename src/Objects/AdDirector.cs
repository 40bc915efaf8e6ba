/*
 * Decides when banner, interstitial and rewarded ads appear, and leaves the platform work to the
 * IAd resolved from the service container. Interstitials are rate-limited per AdType: each
 * ShowInterstitial call counts up, and when the count reaches its threshold the ad is shown and
 * the count restarts. ShowAds suppresses interstitials while ad-free reward minutes remain or
 * premium is bought.
 */
using Plugin.MauiMTAdmob;
using Plugin.MauiMTAdmob.Controls;
using Plugin.MauiMTAdmob.Extra;
using Dradavex.MyBoardGameCollection.Interfaces;
using Dradavex.MyBoardGameCollection.Maui;
using Dradavex.MyBoardGameCollection.Maui.Helpers;

namespace Dradavex.MyBoardGameCollection.Objects
{
    public class AdDirector
    {
        private View _adControl;

        public View AdControl
        {
            // Created on first access and reused afterwards; the height comes from GetAdHeight.
            get { return _adControl ??= new MTAdView()
            {
                IsVisible = true,
                AdsId = Constants.AdUnitIdBanner,
                Background = Brush.Black,
                HeightRequest = GetAdHeight(),
                AdSize = BannerSize.AnchoredAdaptive,
            }; }
        }

        /// <summary>
        /// Starting counts depend on launch count and stay below each threshold. For example,
        /// LaunchCount 10 gives Detail 2 (of 8) and ExternalLink 2 (of 5); LaunchCount 20 gives 4
        /// and 2.
        /// </summary>
        private readonly Dictionary<AdType, int> _adCount = new Dictionary<AdType, int>
        {
            { AdType.Detail, Math.Min(AppSettings.LaunchCount/4,4) },
            { AdType.ExternalLink, Math.Min(AppSettings.LaunchCount/4,2) },
        };
        private readonly Dictionary<AdType, int> _countUntilAd = new Dictionary<AdType, int>
        {
            { AdType.Detail, 8 },
            { AdType.ExternalLink, 5 },
        };

        private readonly IAd _iAd;

        public AdDirector()
        {
            _iAd = ServiceHelper.GetService<IAd>();
        }

        private int GetAdHeight()
        {
            // A height of zero or less from the platform IAd falls back to the platform and idiom
            // rules below.
            int adHeigt = _iAd.GetAdHeight();

            if (adHeigt > 0)
                return adHeigt;

            if (Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.WinUI)
                return 90;

            if (Microsoft.Maui.Devices.DeviceInfo.Idiom == Microsoft.Maui.Devices.DeviceIdiom.Tablet)
                return 110;

            return 75;
        }

        public bool WillShowInterstitial(AdType adType)
        {
            if (!ShowAds())
                return false;
            
            if (_adCount[adType] >= _countUntilAd[adType])
                return true;

            return false;
        }

        public bool ShowAds()
        {
            if (App.RewardTracker.AdFreeTotalMinutesRemaining > 0)
                return false;

            if (App.HasBoughtPremium)
                return false;

            return true;
        }

        public void ShowInterstitial(AdType adType, Action onActionAdClosed = null)
        {
            if (!ShowAds())
                return;

            // A load is requested whenever none is ready, even on calls that will not show an ad,
            // so loading can start before the threshold is reached.
            if (!CrossMauiMTAdmob.Current.IsInterstitialLoaded())
            {
                _iAd.LoadInterstitialAd();
            }
            if (_adCount[adType] >= _countUntilAd[adType])
            {
                Helper.LogDebug("---------- Showing Intertestitial Ad");
                _iAd?.ShowFullscreenAd(onActionAdClosed);
                
                Helper.LogDebug("---------- Reset Intertestitial Ad Count");
                // The count is reset and then incremented below, so it is 1 after an ad. With the
                // Detail threshold of 8, the next ad comes on the eighth later call.
                _adCount[adType] = 0;
            }
            _adCount[adType]++;
        }

        public bool IsRewardAdAvailable()
        {
            return _iAd.IsRewardAdLoaded();
        }

        public void LoadRewardAd()
        {
            _iAd.LoadRewardAd();
        }

        public void ShowReward(Action onReward)
        {
            _iAd.ShowRewardAd(onReward);
        }

        public enum AdType
        {
            Detail,
            ExternalLink,
        }
    }
}
