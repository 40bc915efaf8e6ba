/*
 * Implements IAd on the MauiMTAdmob plugin's shared CrossMauiMTAdmob.Current instance, using ad
 * unit ids from Constants. The constructor subscribes to the plugin's reward event. ShowRewardAd
 * stores the caller's callback in OnUserRewarded before showing the rewarded ad, and the event
 * handler invokes that callback and then clears it, so each stored callback fires at most once.
 */
using Plugin.MauiMTAdmob;
using Plugin.MauiMTAdmob.Extra;
using Dradavex.MyBoardGameCollection.Dependencies;
using Dradavex.MyBoardGameCollection.Interfaces;

namespace Dradavex.MyBoardGameCollection.Objects
{
    public class Ad : IAd
    {
        public Ad()
        {
            // The handler runs for every reward the plugin reports. It does nothing if no callback
            // is pending, because of the null-conditional invoke.
            CrossMauiMTAdmob.Current.OnUserEarnedReward += ((sender, e) =>
            {
                OnUserRewarded?.Invoke();
                OnUserRewarded = null;
            });
        }

        /// <summary>
        /// WinUI is checked before idiom, so a Windows tablet gets 90, not 110.
        /// </summary>
        public int GetAdHeight()
        {
            if (Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.WinUI)
                return 90;

            if (Microsoft.Maui.Devices.DeviceInfo.Idiom == Microsoft.Maui.Devices.DeviceIdiom.Tablet)
                return 110;

            return 75;
        }

        public bool IsRewardAdLoaded()
        {
            return CrossMauiMTAdmob.Current.IsRewardedLoaded();
        }

        public void LoadInterstitialAd()
        {
            CrossMauiMTAdmob.Current.LoadInterstitial(Constants.AdUnitIdInterstitial);
        }

        public void LoadRewardAd()
        {
            CrossMauiMTAdmob.Current.LoadRewarded(Constants.AdUnitIdReward, null);
        }

        public void ShowFullscreenAd(Action onAdClosedAction)
        {
            CrossMauiMTAdmob.Current.ShowInterstitial();
        }

        private Action OnUserRewarded;
        public void ShowRewardAd(Action onReward)
        {
            OnUserRewarded = onReward;
            CrossMauiMTAdmob.Current.ShowRewarded();
        }
    }
}
