using System.Globalization;

namespace Dradavex.MyBoardGameCollection.Converters;

/// <summary>
/// true gives false and false gives true (a missing value counts as false); back the same way.
/// </summary>
public class InverseBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is true);

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is true);
}
