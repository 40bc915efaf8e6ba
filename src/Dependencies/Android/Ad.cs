/*
 * Implements IAd for Android with fixed banner heights and reward calls that only log. GetAdHeight
 * returns 110 on tablets and 85 otherwise. IsRewardAdLoaded logs and always reports true. The
 * interstitial, fullscreen and reward-show methods do no ad work.
 */
using Dradavex.MyBoardGameCollection.Interfaces;

namespace Dradavex.MyBoardGameCollection.Dependencies.Android
{
    public class Ad : IAd
    {
        public Ad()
        {

        }

        private void EnsureInterstitial()
        {
        }

        public void LoadInterstitialAd()
        {
            EnsureInterstitial();
        }

        public int GetAdHeight()
        {
            if (Microsoft.Maui.Controls.Device.Idiom == Microsoft.Maui.Controls.TargetIdiom.Tablet)
                return 110;

            return 85;
        }

        public void ShowFullscreenAd(Action onAdClosedAction)
        {
        }

        public bool IsRewardAdLoaded()
        {
            Helper.LogDebug("IsRewardadLoaded");
            return true;
        }

        public void LoadRewardAd()
        {
            Helper.LogDebug("LoadRewardAd");
        }

        public void ShowRewardAd(Action onReward)
        {
            Helper.LogDebug("ShowRewardAd");
        }
    }
}
