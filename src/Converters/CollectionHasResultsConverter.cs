using System.Globalization;

namespace Dradavex.MyBoardGameCollection.Converters;

/// <summary>
/// true when the bound collection holds at least one item.
/// </summary>
public class CollectionHasResultsConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => CollectionHasNoResultsConverter.HasItems(value);

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
