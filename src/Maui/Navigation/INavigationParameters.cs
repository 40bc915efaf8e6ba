namespace Dradavex.MyBoardGameCollection.Maui.Navigation
{
    /// <summary>
    /// Navigation parameters in a dictionary object for passing to pages and popup pages
    /// </summary>
    public class INavigationParameters : Dictionary<string, object>
    {
        /// ----------------------------------------------
        /// <summary>
        /// Gets the parameter for the passed in key
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        /// ----------------------------------------------
        public T GetValue<T>(string key)
        {
            // A stored value of the wrong type throws an InvalidCastException here and does not
            // fall back to the default.
            if (TryGetValue(key, out T val))
            {
                return val;
            }
            // A missing key gives default(T), which is null for reference types and zero or false
            // for value types.
            return default(T);
        }

        /// ----------------------------------------------
        /// <summary>
        /// Tries to get the parameter for the passed in key as the given type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        /// ----------------------------------------------
        internal bool TryGetValue<T>(string key, out T val)
        {
            if (base.TryGetValue(key, out object obj))
            {
                // Hard cast, so a mismatched type throws instead of returning false.
                val = (T)obj;
                return true;
            }
            val = default(T);
            return false;
        }
    }
}
