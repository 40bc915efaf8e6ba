/*
 * Caches one parsed Color per hex string in an instance dictionary, so each string goes through
 * Color.FromArgb only once. Dispose clears the dictionary and drops it, so the cache must not be
 * used after Dispose.
 */
namespace Dradavex.MyBoardGameCollection.Objects
{
    public class ColorCache : IDisposable
    {
        public Color GetColorFromHex(string hex)
        {
            if (_hexToColor.TryGetValue(hex, out var color))
                return color;

            _hexToColor.Add(hex, color = Color.FromArgb(hex));
            return color;
        }

        private Dictionary<string, Color> _hexToColor = new Dictionary<string, Color>();

        public void Dispose()
        {
            _hexToColor.Clear();
            _hexToColor = null;
        }
    }
}
