using System.Globalization;
using Dradavex.MyBoardGameCollection.Resources.Strings;

namespace Dradavex.MyBoardGameCollection.Converters;

/// <summary>
/// Shows a setting's on/off value as the translated "Yes" or "No".
/// </summary>
public class BoolToTextConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is true ? AppResources.Yes : AppResources.No;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value as string == AppResources.Yes;
}
