using System.Globalization;

namespace Dradavex.MyBoardGameCollection.Converters;

/// <summary>
/// true when the bound text is null or empty.
/// </summary>
public class HasNoStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => string.IsNullOrEmpty(value as string);

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
