using System.Collections;
using System.Globalization;

namespace Dradavex.MyBoardGameCollection.Converters;

/// <summary>
/// true when the bound collection is missing or empty.
/// </summary>
public class CollectionHasNoResultsConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !HasItems(value);

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();

    internal static bool HasItems(object value) => value switch
    {
        ICollection collection => collection.Count > 0,
        IEnumerable enumerable => enumerable.GetEnumerator().MoveNext(),
        _ => false
    };
}
