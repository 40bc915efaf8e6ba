/*
 * Reads values from the application's resource dictionary and caches them per key. OnPlatform
 * resources are resolved for the current runtime platform, and color hex strings are cached under
 * a separate key.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.Generic;
using System.Linq;
using Dradavex.MyBoardGameCollection.Extensions;

namespace Dradavex.MyBoardGameCollection
{
    public class ResourceHelper
    {
        /// <summary>
        /// Holds resolved values, so an OnPlatform resource is resolved only once per key.
        /// </summary>
        private static Dictionary<string, object> _cache = new Dictionary<string, object>();

        public static T Get<T>(string key)
        {
            if (_cache.TryGetValue(key, out var value)) return (T)value;

            var result = Application.Current.Resources[key];

            if (result is OnPlatform<T> onPlatform)
            {
                // Only the first platform name of each OnPlatform entry is compared with the
                // runtime platform; without a match, Default is used.
                value = onPlatform.Platforms.FirstOrDefault(p => p.Platform[0] == Device.RuntimePlatform)?.Value;
                if (value is null)
                {
                    value = onPlatform.Default;
                }
                else if (typeof(T) == typeof(double) && value.GetType() == typeof(string))
                {
                    //Required because OnPlatform do not support double, string works, need to convert to double. 
                    value = double.Parse(value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            else
            {
                value = result;
            }

            // Add is reached only after TryGetValue missed, so the key is new for this dictionary.
            _cache.Add(key, value);
            return (T)value;
        }

        public static string GetHexForColor(string key)
        {
            // The "-hex" suffix keeps the hex string apart from the Color cached by Get under the
            // plain key.
            var cacheKey = key + "-hex";
            if (_cache.TryGetValue(cacheKey, out var value)) return (string)value;

            var color = Get<Color>(key);
            var result = color.GetHexString();
            _cache.Add(cacheKey, result);
            return result;
        }
    }
}
