using System.Linq;

namespace Dradavex.MyBoardGameCollection;

/// <summary>
/// The eBay sites a game can be looked up on: the text shown to pick one, its code and its host.
/// </summary>
public static class Ebay
{
    public class EbayItem
    {
        public string LanguageCode { get; set; }

        public string Text { get; set; }

        public string Host { get; set; }
    }

    public static readonly EbayItem[] Items =
    [
        new() { LanguageCode = "en-US", Text = "eBay.com (United States)", Host = "www.ebay.com" },
        new() { LanguageCode = "en-GB", Text = "eBay.co.uk (United Kingdom)", Host = "www.ebay.co.uk" },
        new() { LanguageCode = "en-CA", Text = "eBay.ca (Canada)", Host = "www.ebay.ca" },
        new() { LanguageCode = "en-AU", Text = "eBay.com.au (Australia)", Host = "www.ebay.com.au" },
        new() { LanguageCode = "de-DE", Text = "eBay.de (Deutschland)", Host = "www.ebay.de" },
        new() { LanguageCode = "de-AT", Text = "eBay.at (Österreich)", Host = "www.ebay.at" },
        new() { LanguageCode = "de-CH", Text = "eBay.ch (Schweiz)", Host = "www.ebay.ch" },
        new() { LanguageCode = "fr-FR", Text = "eBay.fr (France)", Host = "www.ebay.fr" },
        new() { LanguageCode = "it-IT", Text = "eBay.it (Italia)", Host = "www.ebay.it" },
        new() { LanguageCode = "es-ES", Text = "eBay.es (España)", Host = "www.ebay.es" },
        new() { LanguageCode = "nl-NL", Text = "eBay.nl (Nederland)", Host = "www.ebay.nl" },
        new() { LanguageCode = "nl-BE", Text = "eBay.be (België)", Host = "www.benl.ebay.be" },
        new() { LanguageCode = "pl-PL", Text = "eBay.pl (Polska)", Host = "www.ebay.pl" },
    ];

    public static string[] GetLanguages() => Items.Select(x => x.Text).ToArray();

    /// <summary>
    /// Null when the text is none of the sites' texts.
    /// </summary>
    public static EbayItem GetEbayItemByLanguageText(string text) => Items.FirstOrDefault(x => x.Text == text);

    /// <summary>
    /// An unknown or missing code searches the first site.
    /// </summary>
    public static string BuildUrl(string gameName, string languageCode)
    {
        var item = Items.FirstOrDefault(x => string.Equals(x.LanguageCode, languageCode, System.StringComparison.OrdinalIgnoreCase)) ?? Items[0];

        return "https://" + item.Host + "/sch/i.html?_nkw=" + gameName.AsUrlParameter();
    }
}
