/*
 * Converts objects with ToConverter subclasses chosen by type argument. Each call creates a new
 * converter, and single items are written into a given or freshly created target. The list forms
 * all go through MapToEnumerable, whose deferred Select runs the converter only when the sequence
 * is enumerated; the list and collection forms enumerate it at once.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Dradavex.MyBoardGameCollection.Mappers.Base;

namespace Dradavex.MyBoardGameCollection.Extensions
{
    public static class MapExtensions
    {
        public static TTarget Map<TConvertor, TSource, TTarget>(this TSource item)
            where TConvertor : ToConverter<TSource, TTarget>, new()
            where TTarget : class, new()
        {
            return item.Map<TConvertor, TSource, TTarget>(null);
        }

        public static TTarget Map<TConvertor, TSource, TTarget>(this TSource item, TTarget target)
            where TConvertor : ToConverter<TSource, TTarget>, new()
            where TTarget : class, new()
        {
            // A null target, as passed by the overload above, gets a new TTarget for the converter
            // to fill.
            if (target == null)
                target = new TTarget();
            TConvertor convertor = new TConvertor();
            return convertor.Convert(item, target);
        }

        public static IEnumerable<TTarget> MapToEnumerable<TConvertor, TSource, TTarget>(this List<TSource> items)
            where TConvertor : ToConverter<TSource, TTarget>, new()
            where TTarget : class
        {
            TConvertor convertor = new TConvertor();
            // Because this is deferred, enumerating the result twice converts every item twice,
            // and any change to the source list made before enumeration is seen.
            IEnumerable<TTarget> datum = items.Select((o, i) => convertor.Convert(o));
            return datum;
        }

        public static List<TTarget> MapToList<TConvertor, TSource, TTarget>(this List<TSource> items)
            where TConvertor : ToConverter<TSource, TTarget>, new()
            where TTarget : class
        {
            return items.MapToEnumerable<TConvertor, TSource, TTarget>().ToList();
        }

        public static ObservableCollection<TTarget> MapToObservableCollection<TConvertor, TSource, TTarget>(this List<TSource> items)
            where TConvertor : ToConverter<TSource, TTarget>, new()
            where TTarget : class
        {
            return new ObservableCollection<TTarget>(items.MapToEnumerable<TConvertor, TSource, TTarget>());
        }

        public static ObservableCollection<TTarget> MapToObservableCollection<TConvertor, TSource, TTarget>(this List<TSource> items, ObservableCollection<TTarget> observableCollection)
            where TConvertor : ToConverter<TSource, TTarget>, new()
            where TTarget : class
        {
            // Mapped items are appended after any existing ones; a null collection is replaced by
            // a new one, which is returned to the caller.
            if (observableCollection == null)
                observableCollection = new ObservableCollection<TTarget>();
            observableCollection.AddRange(items.MapToEnumerable<TConvertor, TSource, TTarget>());
            return observableCollection;
        }
    }
}
