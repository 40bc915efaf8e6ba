/*
 * Fixed table of UI languages with lookups by two-letter code or by full culture code, both
 * ignoring case. A lookup that finds no match falls back to English, and GetLanguageByCode first
 * tries the current UI culture's two-letter language before English.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Dradavex.MyBoardGameCollection.Objects;

public class Language
{
    public string TwoLetterCode { get; set; }

    public string Code { get; set; }

    public string Text { get; set; }

    /// <summary>
    /// Codes are compared without regard to case, so "en-US" matches the "en-us" entry.
    /// </summary>
    public static List<Language> UiLanguages = [
    new() { TwoLetterCode = "de", Code = "de-DE", Text = "Deutsch" },
    new() { TwoLetterCode = "en", Code = "en-us", Text = "English" },
    new() { TwoLetterCode = "es", Code = "es-ES", Text = "Español" },
    new() { TwoLetterCode = "fr", Code = "fr-FR", Text = "Français" },
    new() { TwoLetterCode = "it", Code = "it-IT", Text = "Italiano" },
    new() { TwoLetterCode = "nl", Code = "nl-BE", Text = "Nederlands" },
    new() { TwoLetterCode = "pl", Code = "pl-PL", Text = "Polskie" },
    new() { TwoLetterCode = "pt", Code = "pt-PT", Text = "Português" },
    new() { TwoLetterCode = "tr", Code = "tr-TR", Text = "Türk" },
    new() { TwoLetterCode = "ko", Code = "ko-KO", Text = "한국어" },
    new() { TwoLetterCode = "zh", Code = "zh-CN", Text = "中国人" },
    ];

    /// <summary>
    /// An unlisted code makes the method call itself with "en", which is in the list, so English is
    /// returned. For example, "EN" matches directly and "ja" falls back to English. The "en" entry
    /// must stay in UiLanguages, or an unmatched lookup would recurse without end.
    /// </summary>
    public static Language GetLanguageByTwoLetterCode(string twoLetterLanguageCode) => UiLanguages.FirstOrDefault(x => string.Equals(x.TwoLetterCode, twoLetterLanguageCode, System.StringComparison.OrdinalIgnoreCase)) ?? GetLanguageByTwoLetterCode("en");

    /// <summary>
    /// "DE-de" matches de-DE. An unlisted code such as "en-GB" tries the UI culture's two-letter
    /// language, and that lookup itself falls back to English.
    /// </summary>
    public static Language GetLanguageByCode(string languageCode) => UiLanguages.FirstOrDefault(x => string.Equals(x.Code, languageCode, System.StringComparison.OrdinalIgnoreCase)) ?? GetLanguageByTwoLetterCode(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) ?? GetLanguageByTwoLetterCode("en");

    public override string ToString() => Text;
}
