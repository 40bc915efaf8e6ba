/*
 * Keeps string responses in a process-wide static dictionary keyed by URL, each valid for six
 * hours from when it was added. Get returns true only for an unexpired, non-empty entry and
 * removes any expired entry it finds. Add stores non-blank values, replacing any existing entry
 * for the URL, and returns the value so it can wrap a fetch. Exceptions in either method are
 * logged and reported as a miss or a pass-through.
 */
namespace Dradavex.MyBoardGameCollection.Objects
{
    public class Cache
    {
        private class CacheItem
        {
            public DateTime CacheUntil { get; set; }

            public string Url { get; set; }

            public string Response { get; set; }
        }

        private static Dictionary<string, CacheItem> _cache = new Dictionary<string, CacheItem>();

        public static bool Get(string url, out string returnValue)
        {
            try
            {
                if (_cache.TryGetValue(url, out var item))
                {
                    // Uses local DateTime.Now, the same clock as Add: an entry added at 10:00 is
                    // served until just before 16:00.
                    if (DateTime.Now < item.CacheUntil)
                    {
                        returnValue = item.Response;
                        return !string.IsNullOrEmpty(returnValue);
                    }
                    else
                    {
                        _cache.Remove(url);
                    }
                }

                returnValue = null;
                return !string.IsNullOrEmpty(returnValue);
            }
            catch (Exception exception)
            {
                Helper.LogDebug(exception.ToString());
                returnValue = null;
                return false;
            }
        }

        public static string Add(string url, string value)
        {
            try
            {
                // Blank values pass through but are not stored, so a later Get for that URL
                // misses.
                if (string.IsNullOrWhiteSpace(value))
                    return value;

                if (_cache.ContainsKey(url))
                {
                    _cache.Remove(url);
                }

                _cache.Add(url,new CacheItem{CacheUntil = DateTime.Now.AddHours(6), Url = url, Response = value});
                return value;
            }
            catch (Exception exception)
            {
                Helper.LogDebug(exception.ToString());
                return value;
            }
        }
    }
}
