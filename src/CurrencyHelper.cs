/*
 * Builds one shared list of currency and language pairs from every specific culture on the device,
 * with US dollar and euro entries first and the rest ordered by ISO currency code. The instance is
 * created lazily on first access. The currency list and the language list are derived from it on
 * first request and cached. A lookup maps a two-letter language code to the currency of the first
 * matching region in that sort order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Dradavex.MyBoardGameCollection
{
    public class CurrencyHelper
    {
        private static CurrencyHelper _instance;

        private List<string> _currencies;

        private List<string> _languages;

      /// <summary>
      /// Creating the instance loads and sorts every region, so the first access pays that cost.
      /// </summary>
      public static CurrencyHelper Instance => _instance ?? (_instance = new CurrencyHelper());

      public List<RegionItem> Regions { get; private set; }

        public List<string> GetCurrencies()
        {
            // Distinct keeps first-seen order, so the cached list starts with EUR and USD and then
            // follows ordinal currency order.
            return _currencies ?? (_currencies = Regions.Select(x => x.Currency).Distinct().ToList());
        }

        public List<string> GetLanguageTwoLetterCodes()
        {
            if (_languages == null)
            {
                // The ordinal sort orders them by char code.
                _languages = Regions.Select(x => x.LanguageTwoLetterCode).Distinct().ToList();
                _languages.Sort(string.CompareOrdinal);
            }

            return _languages;
        }

        public string GetCurrencyForLanguageTwoLetterCode(string twoLetterLanguageCode)
        {
            // Because of the sort, a language with regions using EUR or USD resolves to one of
            // those; for example, 'EN' resolves to EUR when English regions using both currencies
            // are present.
            RegionItem ri = Regions?.FirstOrDefault(x =>
                string.Equals(x.LanguageTwoLetterCode, twoLetterLanguageCode, StringComparison.OrdinalIgnoreCase));

            return ri?.Currency;
        }

        public CurrencyHelper()
        {
            Load();
            Sort();
        }

        private void Load()
        {
            Regions = null;
            // Language codes are stored uppercased; the lookup compares ignoring case, so callers
            // may pass either case.
            Regions = CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .Select(c => (Culture: c, Region: new RegionInfo(c.Name)))
                .Select(x => new RegionItem() { CurrencySymbol = x.Region.CurrencySymbol, Currency = x.Region.ISOCurrencySymbol, LanguageTwoLetterCode = x.Culture.TwoLetterISOLanguageName.ToUpperInvariant() })
                .ToList();
            _currencies = null;
        }

        private void Sort()
        {
            Regions.Sort((a, b) =>
            {
                // For the Usd and Euro always put these at the top.
                bool aPrimary = IsPrimaryCurrency(a.Currency);
                bool bPrimary = IsPrimaryCurrency(b.Currency);

                if (aPrimary && !bPrimary)
                    return -1;
                if (!aPrimary && bPrimary)
                    return 1;

                // Between USD and EUR, ordinal order puts EUR first; List.Sort is unstable, so
                // regions sharing a currency end up in no fixed order.
                return string.CompareOrdinal(a.Currency, b.Currency);
            });
        }

        private bool IsPrimaryCurrency(string currency)
        {
            if (string.Equals(currency, "usd", StringComparison.OrdinalIgnoreCase))
                return true;

            if (string.Equals(currency, "eur", StringComparison.OrdinalIgnoreCase))
                return true;

            return false;
        }

        public class RegionItem
        {
            public string Currency { get; set; }

            public string CurrencySymbol { get; set; }

            public string LanguageTwoLetterCode { get; set; }

            public override string ToString()
            {
                return Currency + " - " + LanguageTwoLetterCode;
            }
        }
    }
}
