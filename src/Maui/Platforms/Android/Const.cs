/*
 * Holds string constants for an ad app id and for banner, interstitial and reward ad unit ids on
 * Android.
 */
namespace Dradavex.MyBoardGameCollection.Maui.Platforms.Android;

public class Const
{
    /// <summary>
    /// Because these are const, their values are copied into any calling code when it compiles, so
    /// changing one means rebuilding that code.
    /// </summary>
    public const string AdAppId = "YOUR_ADMOB_APP_ID";

    public const string AdUnitIdBanner = "YOUR_ADMOB_BANNER_UNIT_ID";

    public const string AdUnitIdInterstitial =  "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";  
    
    public const string AdUnitIdReward = "YOUR_ADMOB_REWARD_UNIT_ID";
}
