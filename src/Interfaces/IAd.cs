/*
 * Contract for a platform's ads: report a height, load two kinds of ads, and show them with
 * callbacks.
 */
namespace Dradavex.MyBoardGameCollection.Interfaces;

public interface IAd
{
    int GetAdHeight();
    bool IsRewardAdLoaded();
    void LoadInterstitialAd();
    void LoadRewardAd();
    void ShowFullscreenAd(Action onAdClosed);
    void ShowRewardAd(Action onReward);
}
