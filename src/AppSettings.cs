using Microsoft.Maui.Storage;

namespace Dradavex.MyBoardGameCollection;

/// <summary>
/// The app's settings, each kept in Preferences under its own key.
/// </summary>
public static class AppSettings
{
    public static string BoardGameGeekUsername { get => Preferences.Get("bgg-username", null); set => Preferences.Set("bgg-username", value); }
    public static string DefaultCurrency { get => Preferences.Get("default-currency", null); set => Preferences.Set("default-currency", value); }
    public static string DefaultLanguageCode { get => Preferences.Get("default-language-code", null); set => Preferences.Set("default-language-code", value); }
    public static string DefaultTranslationLanguage { get => Preferences.Get("default-translation-language", null); set => Preferences.Set("default-translation-language", value); }
    public static string EbayLanguageCode { get => Preferences.Get("ebay-language-code", null); set => Preferences.Set("ebay-language-code", value); }
    public static bool HasRatedOrFeedback { get => Preferences.Get("has-rated-or-feedback", false); set => Preferences.Set("has-rated-or-feedback", value); }
    public static string HighlightedData { get => Preferences.Get("highlighted-data", null); set => Preferences.Set("highlighted-data", value); }
    public static DateTime HighlightedDataDate { get => Preferences.Get("highlighted-data-date", DateTime.MinValue); set => Preferences.Set("highlighted-data-date", value); }
    public static bool IgnoreExpansionsForTotalCount { get => Preferences.Get("ignore-expansions-for-total-count", false); set => Preferences.Set("ignore-expansions-for-total-count", value); }
    public static bool IndentExpansions { get => Preferences.Get("indent-expansions", false); set => Preferences.Set("indent-expansions", value); }
    public static string LastCurrencyUsed { get => Preferences.Get("last-currency-used", null); set => Preferences.Set("last-currency-used", value); }
    public static int LaunchCount { get => Preferences.Get("launch-count", 0); set => Preferences.Set("launch-count", value); }
    public static string RewardsAsString { get => Preferences.Get("rewards", null); set => Preferences.Set("rewards", value); }
    public static string SelectedCollectionId { get => Preferences.Get("selected-collection-id", null); set => Preferences.Set("selected-collection-id", value); }

    // Helpers/AnalyticsHelper reads these two keys directly.
    public static bool SendAnalytics { get => Preferences.Get("send-analytics", true); set => Preferences.Set("send-analytics", value); }
    public static bool SendCrashlytics { get => Preferences.Get("send-crashlytics", true); set => Preferences.Set("send-crashlytics", value); }

    public static string TrackingViewJson { get => Preferences.Get("tracking-view", null); set => Preferences.Set("tracking-view", value); }
}
