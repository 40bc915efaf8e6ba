using Dradavex.MyBoardGameCollection.Maui.Platforms.Android;

namespace Dradavex.MyBoardGameCollection;

public static class Constants
{
    public const string AdUnitIdBanner = Const.AdUnitIdBanner;
    public const string AdUnitIdInterstitial = Const.AdUnitIdInterstitial;
    public const string AdUnitIdReward = Const.AdUnitIdReward;

    public enum ToastType
    {
        Success,
        Error,
        Exception,
        Info,
    }
}
