/*
 * Small collection helpers: appending to an ObservableCollection, inserting a lead item, adding
 * action sheet options, and collecting distinct keys into a HashSet.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Dradavex.MyBoardGameCollection.Extensions
{
    public static class ListExtensions
    {
        public static ObservableCollection<T> AddRange<T>(this ObservableCollection<T> observableCollection, IEnumerable<T> items)
        {
            // A null target is replaced by a new collection that only the return value carries, so
            // callers must use the result.
            if (observableCollection == null) observableCollection = new ObservableCollection<T>();
            if (items != null)
            {
                foreach (T item in items)
                {
                    // Items are added one at a time, so each one raises its own change
                    // notification.
                    observableCollection.Add(item);
                }
            }
            return observableCollection; /* Incase a collection is returned by Extension method */
        }
        public static List<T> LeadWith<T>(this List<T> items, T leadItem)
        {
            // Mutates and returns the same list, with the item placed at index 0.
            items.Insert(0, leadItem);
            return items;
        }

        public static void AddOption(this IList<global::Controls.UserDialogs.Maui.ActionSheetOption> options, string text, System.Action onSelected)
        {
            options.Add(new global::Controls.UserDialogs.Maui.ActionSheetOption(text, null) { Action = onSelected });
        }

        public static HashSet<TReturn> ToHash<T, TReturn>(this IEnumerable<T> eItems, System.Func<T, TReturn> convertToKey) 
        {
            // The source is enumerated once up front; keys that repeat collapse into a single
            // entry.
            var items = eItems.ToArray();
            var result = new HashSet<TReturn>();
            foreach (var item in items)
            {
                TReturn key = convertToKey(item);
                if (!result.Contains(key))
                    result.Add(key);
            }
                

            return result;
        }
    }
}
