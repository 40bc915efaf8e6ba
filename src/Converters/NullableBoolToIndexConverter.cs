using System.Globalization;

namespace Dradavex.MyBoardGameCollection.Converters;

/// <summary>
/// A yes/no/any filter value as a picker position: any (null) is 0, yes is 1, no is 2; back the
/// same way.
/// </summary>
public class NullableBoolToIndexConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value switch { true => 1, false => 2, _ => 0 };

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value switch { 1 => true, 2 => false, _ => (bool?)null };
}
