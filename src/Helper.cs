/*
 * Collects app-wide utilities: localized string lookup and UI culture setup, conversion between
 * string arrays and one delimited string, JSON helpers, list syncing, HTTP calls and launching
 * platform features. Resource strings come from one lazily created ResourceManager using the
 * culture that LoadResourceLanguage sets. Until that method runs, lookups follow the thread's UI
 * culture. Each HTTP helper creates a short-lived client with the app's server address handler and
 * turns failures into null, default or a silent return after logging.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Networking;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Models.Base;
using Dradavex.MyBoardGameCollection.Objects;

namespace Dradavex.MyBoardGameCollection
{
    public static class Helper
    {
        public static readonly string HtmlNewLine = "<br />";

        /// <summary>
        /// Computed once, when the type is initialized, from the device platform.
        /// </summary>
        public static readonly bool IsNotUWP = DeviceInfo.Platform != DevicePlatform.WinUI;

        /// <summary>
        /// Created on first use and then shared; it reads the strings resource from the assembly
        /// that holds the translate extension.
        /// </summary>
        public static readonly Lazy<ResourceManager> ResourceManager = new Lazy<ResourceManager>(() => new ResourceManager(ResourceId, typeof(Extensions.TranslateExtension).GetTypeInfo().Assembly));

        private const string ResourceId = "Dradavex.MyBoardGameCollection.Resources.Strings.AppResources";

        /// <summary>
        /// Separator used to store string arrays in a single field; an item that itself contains it
        /// would be split apart on read.
        /// </summary>
        public static readonly string StringSplitString = "^o^";

        public static readonly string[] StringSplitStringArray = new string[] { StringSplitString };

        public static ImageSource GetFontImageSource(string name, Color color = null, double size = 24)
        {
            // A null color means the theme's primary text color resource is used.
            if (color == null)
                color = ResourceHelper.Get<Color>("TextPrimaryColor");

            return new FontImageSource
            {
                FontFamily = "icon-font",
                Size = size,
                Glyph = name,
                Color = color
            };
        }

        public static string ConvertDateToUIString(DateTime? dt)
        {
            if (!dt.HasValue)
                return null;

            // Formats with the thread's CurrentCulture, which LoadResourceLanguage does not
            // change, so dates follow the device format rather than the app language.
            return dt.Value.ToLongDateString();
        }

        public static string GetResourceString(string file)
        {
            // The name is "Dradavex.MyBoardGameCollection.Assets." plus the file. If no such
            // resource exists, the stream is null and StreamReader throws ArgumentNullException.
            using (Stream stream = typeof(Helper).Assembly.GetManifestResourceStream("Dradavex.MyBoardGameCollection.Assets." + file))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    string result = reader.ReadToEnd();
                    return result;
                }
            }
        }

        public static void LoadResourceLanguage()
        {
            string languageCode = AppSettings.DefaultLanguageCode;
            if (string.IsNullOrEmpty(languageCode))
                languageCode = GetSystemLanguageTwoLetterCode();

            // A code with no known Language entry, whether saved or from the system, is dropped
            // here so that English is used below.
            if (Objects.Language.GetLanguageByTwoLetterCode(languageCode) == null)
                languageCode = null;

            if (string.IsNullOrEmpty(languageCode) || languageCode.Length < 2)
                languageCode = "en";

            AnalyticsHelper.SendEvent("LoadResourceLanguage", new Dictionary<string, string>() { { "Language", languageCode } });

            // Only the first two characters are compared against neutral cultures, so 'pt' matches
            // neutral Portuguese; if nothing matches, neutral English is used.
            CultureInfo culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures).ToList().FirstOrDefault(element => element.TwoLetterISOLanguageName == languageCode.Substring(0, 2));
            if (culture == null)
                culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures).ToList().FirstOrDefault(element => element.TwoLetterISOLanguageName == "en");

            Resources.Strings.AppResources.Culture = culture;
            // Setting the thread's UI culture too makes resource lookups that pass no culture
            // follow the same language.
            Thread.CurrentThread.CurrentUICulture = Resources.Strings.AppResources.Culture;
        }

        public static string GetTranslationText(string code, params object[] parameters)
        {
            if (code == null)
                return "";

            CultureInfo culture = Resources.Strings.AppResources.Culture;

            // We cannot return null here as otherwise the database will save the following string as the name if it cannot find the resource: System.Object[] System.Object[] System.Object[] System.Object[]
            string text = ResourceManager.Value.GetString(code, culture);
            if (text == null)
                text = code;

            // Formatting happens only when parameters are given, so text containing braces comes
            // back untouched without them; with parameters, a placeholder beyond their count
            // throws FormatException.
            if (parameters != null && parameters.Length > 0)
            {
                text = string.Format(text, parameters);
            }

            return text;
        }

        public static bool HasInternet()
        {
            // True only for full internet access; local-only or constrained access counts as no
            // internet.
            return Connectivity.NetworkAccess == NetworkAccess.Internet;
        }

        public static string ConvertToString(string[] array)
        {
            if (array == null || array.Length == 0)
                return null;

            // For example, {'a','b'} becomes 'a^o^b'; a null or empty array is stored as null.
            return string.Join(StringSplitString, array);
        }

        public static string[] ConvertFromString(this string s)
        {
            if (string.IsNullOrEmpty(s))
                return Array.Empty<string>();

            // Empty entries are dropped, so {'a','','b'} comes back as {'a','b'}; null or empty
            // input gives an empty array, not null.
            return s.Split(StringSplitStringArray, StringSplitOptions.RemoveEmptyEntries);
        }

        public static T ToObject<T>(this string s)
        {
            return JsonConvert.DeserializeObject<T>(s);
        }

        /// <summary>
        /// Static with a generic parameter, so it does not override object.ToString; call it as
        /// Helper.ToString(value).
        /// </summary>
        public static string ToString<T>(T s)
        {
            return JsonConvert.SerializeObject(s);
        }

        public static string JoinForRead<T>(IEnumerable<T> items, Func<T, string> selector)
        {
            if (items == null)
                return null;

            // Uses the reading-style Join below, giving 'A, B & C'; an empty sequence yields null.
            return Join(items.Select(selector).ToArray());
        }

        public static string ConvertListToSortedString(IEnumerable<string> arr)
        {
            if (arr == null)
                return null;

            List<string> tempList = new List<string>(arr);
            // Ordinal sort, so uppercase letters come before lowercase, for example 'Zed' before
            // 'apple'.
            tempList.Sort(string.CompareOrdinal);

            return Join(tempList);
        }

        /// <summary>
        /// Unlike JoinForRead, every item is separated by ', ' and no '&amp;' is used.
        /// </summary>
        public static string JoinForEdit(IList<string> items)
        {
            if (items == null)
                return null;
            return Join(items, ", ");
        }

        public static string NewBase64()
        {
            return GetAsBase64(Guid.NewGuid());
        }

        public static string GetAsBase64(Guid g)
        {
            // A GUID's 16 bytes encode to 24 characters ending in '=='. Removing '=', '+' and '/'
            // leaves at most 22 letters and digits.
            return Convert.ToBase64String(g.ToByteArray()).Replace("=", "").Replace("+", "").Replace("/", "");
        }

        /// <summary>
        /// Makes target hold the same Ids as source while keeping target's existing instances and
        /// order. sourceDictionary is keyed from target, and targetDictionary from source. Source
        /// items whose Id is missing from target are appended. Then target items whose Id is not in
        /// source are removed, walking backwards so removals do not shift indexes still to visit. A
        /// duplicate Id in either list makes ToDictionary throw, and so does a null source.
        /// </summary>
        public static void SyncCollections<T>(IList<T> source, IList<T> target) where T : SaveableEntity
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));

            Dictionary<string, T> sourceDictionary = target.ToDictionary(x => x.Id);
            Dictionary<string, T> targetDictionary = source.ToDictionary(x => x.Id);
            foreach (T item in source)
            {
                if (!sourceDictionary.ContainsKey(item.Id))
                    target.Add(item);
            }

            for (int i = target.Count - 1; i >= 0; i--)
            {
                if (!targetDictionary.ContainsKey(target[i].Id))
                    target.RemoveAt(i);
            }
        }

        /// <summary>
        /// Same steps as the Id-based overload, but with a key function supplied by the caller, so
        /// T need not be a SaveableEntity.
        /// </summary>
        public static void SyncCollections<T>(IList<T> source, IList<T> target, Func<T, string> getId)
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));

            Dictionary<string, T> sourceDictionary = target.ToDictionary(getId);
            Dictionary<string, T> targetDictionary = source.ToDictionary(getId);
            foreach (T item in source)
            {
                if (!sourceDictionary.ContainsKey(getId(item)))
                    target.Add(item);
            }

            for (int i = target.Count - 1; i >= 0; i--)
            {
                if (!targetDictionary.ContainsKey(getId(target[i])))
                    target.RemoveAt(i);
            }
        }

        /// <summary>
        /// Any failure, including a non-success status, which makes GetStringAsync throw, is
        /// reported as a crash and returns null.
        /// </summary>
        public static async Task<string> DownloadTextAsync(string url)
        {
            try
            {
                using (HttpClient client = new HttpClient(new CloudService.ServerAddressHandler()))
                {
                    return await client.GetStringAsync(new Uri(url)).ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
                AnalyticsHelper.SendCrash(e);

                LogDebug("Error downloading text: " + e.ToString());

                return null;
            }
        }

        public static async Task<T> CallJsonApiAsync<T>(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return default(T);

            // A URL fetched before is answered from Cache without using the network; only
            // non-empty responses are added to it.
            if (Cache.Get(url, out string json))
                return JsonConvert.DeserializeObject<T>(json);

            try
            {
                using (HttpClient client = new HttpClient(new CloudService.ServerAddressHandler()))
                {
                    string jsonString = await client.GetStringAsync(new Uri(url));
                    if (string.IsNullOrEmpty(jsonString))
                        return default(T);

                    // The response text is cached under the full URL before it is parsed.
                    return JsonConvert.DeserializeObject<T>(Cache.Add(url, jsonString));
                }
            }
            catch (Exception ex)
            {
                // Unlike DownloadTextAsync, failures here are only logged, not sent as crash
                // reports.
                LogDebug("Error downloading json: " + ex.ToString());

                return default(T);
            }
        }

        public static void ShareFile(string title, string filepath)
        {
            // The share UI has to start on the main thread; this method returns before the share
            // sheet is shown or closed.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                ShareFileRequest request = new ShareFileRequest()
                {
                    Title = Resources.Strings.AppResources.Backup,
                    File = new ShareFile(filepath, "application/json")
                };

                await Share.RequestAsync(request);
            });
        }

        public static Stopwatch Stopwatch { get; private set; }

        /// <summary>
        /// Replaces any previous stopwatch with a new running one, and the shared Stopwatch
        /// property then measures from this call.
        /// </summary>
        public static void StartStopwatch()
        {
            if (Stopwatch != null)
            {
                if (Stopwatch.IsRunning)
                    Stopwatch.Stop();
                Stopwatch = null;
            }
            Stopwatch = new Stopwatch();
            Stopwatch.Start();
        }

        /// <summary>
        /// Collects the distinct keys selected from the items; a null list throws.
        /// </summary>
        public static HashSet<TReturn> GetAsHashSet<T, TReturn>(List<T> items, Func<T, TReturn> p) where T : UserEntity
        {
            HashSet<TReturn> result = new HashSet<TReturn>();
            foreach (T item in items)
            {
                TReturn key = p(item);
                if (!result.Contains(key))
                {
                    result.Add(key);
                }
            }
            return result;
        }
        public static string GetSystemLanguageTwoLetterCode()
        {
            // Reads the current UI culture, which LoadResourceLanguage overwrites on its thread,
            // so later calls on that thread return the app language.
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        }

        public static string EncodeUrlParameter(string urlParameter)
        {
            if (string.IsNullOrEmpty(urlParameter))
                return "";

            // Spaces escaped as %20 are turned into '+', so 'two words' becomes 'two+words'; null
            // or empty input gives an empty string.
            return Uri.EscapeDataString(urlParameter).Replace("%20", "+");
        }

        public static async Task OpenWebTranslate(string text)
        {
            // Slashes would act as path separators in the hash-style URL built below, so they are
            // replaced by dashes.
            text = text.Replace("/", "-");

            // Some translation sites have a max character limit, so we will limit it to 5000
            if (text.Length > 5000)
                text = text.Substring(0, 5000);

            string toLanguageCode = AppSettings.DefaultTranslationLanguage?.ToLowerInvariant();
            if (string.IsNullOrEmpty(toLanguageCode))
                toLanguageCode = "en";

            string url = @"https://translate.google.com/#auto/" + toLanguageCode + "/" + text.AsUrlParameter();

            // On iOS the translation page is opened with query parameters instead of the hash
            // path.
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                url = $"https://translate.google.com/?sl=auto&op=translate&tl={toLanguageCode}&text=" + text.AsUrlParameter();
            }

            await Launcher.OpenAsync(url);
        }

        public static void LogDebug(string message)
        {
            Debug.WriteLine(message);
        }

        /// <summary>
        /// Extension overload that logs the exception's full text, stack trace included.
        /// </summary>
        public static void LogDebug(this Exception ex)
        {
            LogDebug(ex.ToString());
        }

        /// <summary>
        /// Returns a Result instead of throwing: if email is not supported, the failure message
        /// comes back without a crash report; any other error is also reported as a crash.
        /// </summary>
        public static async Task<Result<bool>> SendEmail(string to, string subject)
        {
            try
            {
                await Email.ComposeAsync(new EmailMessage()
                {
                    Subject = subject,
                    Body = "",
                    To = new List<string>() { to }
                });

                return new Result<bool>() { ReturnValue = true };
            }
            catch (FeatureNotSupportedException fbsEx)
            {
                return new Result<bool>() { ReturnValue = false, ErrorMessage = "Failed. Reason: " + fbsEx.Message };
            }
            catch (Exception ex)
            {
                AnalyticsHelper.SendCrash(ex);

                return new Result<bool>() { ReturnValue = false, ErrorMessage = "Failed. Reason: " + ex.Message };
            }
        }

        public static async Task OpenBrowser(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return;

            if (!url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                url = "http://" + url;

            if (!string.IsNullOrEmpty(url))
                await Browser.OpenAsync(new Uri(url), BrowserLaunchMode.SystemPreferred);
        }

        public static string GetDefaultCurrencyForDevice()
        {
            // If the device language has no region entry, this falls back to a lookup for the code
            // 'us', which can also return null.
            return CurrencyHelper.Instance.GetCurrencyForLanguageTwoLetterCode(GetSystemLanguageTwoLetterCode()) ?? CurrencyHelper.Instance.GetCurrencyForLanguageTwoLetterCode("us");
        }

        public static string Join(IList<string> items, string joinChar)
        {
            if (items == null || !items.Any())
                return null;

            return string.Join(joinChar, items);
        }

        /// <summary>
        /// Joins items the way a sentence reads: ', ' between items and ' &amp; ' before the last.
        /// So {A,B,C} gives 'A, B &amp; C', {A,B} gives 'A &amp; B' and {A} gives 'A'. An empty
        /// first item skips the next separator, because the check uses the length built so far.
        /// </summary>
        public static string Join(IList<string> items)
        {
            if (items == null || !items.Any())
                return null;

            StringBuilder result = new StringBuilder();
            for (int i = 0; i < items.Count; i++)
            {
                if (result.Length > 0)
                    result.Append(i == items.Count - 1 ? " & " : ", ");
                result.Append(items[i]);
            }
            return result.ToString();
        }

        /// <summary>
        /// The '?dl=0' suffix is dropped and '?raw=1' added; links that already contain 'raw=1' are
        /// left as they are.
        /// </summary>
        public static string UpdateImageUrl(string imageUrl)
        {
            if (string.IsNullOrEmpty(imageUrl))
                return imageUrl;

            // Update dropbox links from ?dl=0 to ?raw=1
            if (imageUrl.Contains("dropbox.com") && !imageUrl.Contains("raw=1"))
                imageUrl = imageUrl.Replace("?dl=0", "") + "?raw=1";

            return imageUrl;
        }

        public static void OpenRatingUrl()
        {
            // Opens the store page for the current platform without awaiting the launch; on any
            // other platform nothing happens.
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                Launcher.OpenAsync(new Uri("https://play.google.com/store/apps/details?id=com.dradavex.myboardgamecollection")).ConfigureAwait(false);
                return;
            }

            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                Launcher.OpenAsync(new Uri("itms-apps://itunes.apple.com/us/app/my-board-game-collection/id1453019253?action=write-review")).ConfigureAwait(false);
                return;
            }

            if (DeviceInfo.Platform == DevicePlatform.WinUI)
            {
                Launcher.OpenAsync(new Uri("https://www.microsoft.com/en-us/p/my-board-game-collection/9p59mljhc849")).ConfigureAwait(false);
                return;
            }
        }

        public static async Task PostData(string url, JObject jsonObject)
        {
            if (string.IsNullOrEmpty(url))
                return;

            try
            {
                using (HttpClient client = new HttpClient(new CloudService.ServerAddressHandler()))
                {
                    StringContent content = new StringContent(jsonObject.ToString(), Encoding.UTF8, "application/json");
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                    // Only whether the status code showed success is logged; the response body is
                    // ignored, and errors are reported as crashes and then swallowed.
                    HttpResponseMessage result = await client.PostAsync(new Uri(url), content);

                    Helper.LogDebug(result.IsSuccessStatusCode.ToString());
                }
            }
            catch (Exception e)
            {
                AnalyticsHelper.SendCrash(e);

                Helper.LogDebug("Error posting to url " + url + ": " + e.ToString());

                return;
            }
        }

        public static async Task CallUrl(string url, string type)
        {
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(type))
                return;

            try
            {
                using (HttpClient client = new HttpClient(new CloudService.ServerAddressHandler()))
                {
                    // Only GET and POST, in any letter case, send a request; any other type does
                    // nothing, and the response is discarded either way.
                    if (string.Equals(type, "GET", StringComparison.OrdinalIgnoreCase))
                    {
                        HttpResponseMessage result = await client.GetAsync(new Uri(url));
                        return;
                    }
                    else if (string.Equals(type, "POST", StringComparison.OrdinalIgnoreCase))
                    {
                        HttpResponseMessage result = await client.PostAsync(new Uri(url), new StringContent(""));
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                Helper.LogDebug("Error calling url " + url + ": " + e.ToString());

                return;
            }
        }

        public static string CleanForFilename(this string filename)
        {
            string regexSearch = System.Text.RegularExpressions.Regex.Escape(new string(System.IO.Path.GetInvalidFileNameChars()));
            // The first alternative replaces a trailing run of dots, and any invalid characters
            // just before it, with one '_'. The second replaces each run of invalid characters.
            // Spaces then become '-' and the result is lowercased, so 'Box A/B.' becomes
            // 'box-a_b_'.
            string regex = $"([{regexSearch}]*\\.+$)|([{regexSearch}]+)";

            string result = Regex.Replace(filename, regex, "_").Replace(" ", "-");

            return result.ToLowerInvariant();
        }
    }
}
