/*
 * Defines a MAUI view that carries a glyph's size, color, name and tap command as bindable
 * properties, so each can be set from XAML, styles or data binding. Changes to color and name
 * invoke the NotifyPropertyChanged callback.
 */
using System.ComponentModel;

namespace Dradavex.MyBoardGameCollection.Controls;
public partial class Glyph : View
{
    public Glyph()
    {
    }

    /// <summary>
    /// Size defaults to 32.0 and, unlike color and name, registers no change callback.
    /// </summary>
    public static readonly BindableProperty GlyphSizeProperty =
    BindableProperty.Create(nameof(GlyphSize), typeof(double), typeof(Glyph), 32.0);

    /// <summary>
    /// The converter lets XAML give named font sizes as well as numbers.
    /// </summary>
    [TypeConverter(typeof(FontSizeConverter))]
    public double GlyphSize
    {
        get { return (double)GetValue(GlyphSizeProperty); }
        set { SetValue(GlyphSizeProperty, value); }
    }

    public static readonly BindableProperty GlyphColorProperty =
    BindableProperty.Create(nameof(GlyphColor), typeof(Color), typeof(Glyph), default(Color), propertyChanged: NotifyPropertyChanged);

    [TypeConverter(typeof(ColorTypeConverter))]
    public Color GlyphColor
    {
        get { return (Color)GetValue(GlyphColorProperty); }
        set { SetValue(GlyphColorProperty, value); }
    }

    public static readonly BindableProperty GlyphNameProperty = BindableProperty.Create(nameof(GlyphName), typeof(string), typeof(Glyph), propertyChanged: NotifyPropertyChanged);

    public string GlyphName
    {
        get => (string)GetValue(GlyphNameProperty);
        set => SetValue(GlyphNameProperty, value);
    }

    /// <summary>
    /// The property type is Command rather than ICommand, so a bound value must be a Command
    /// instance.
    /// </summary>
    public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(Command), typeof(Glyph));

    public Command TappedCommand
    {
        get => (Command)GetValue(TappedCommandProperty);
        set => SetValue(TappedCommandProperty, value);
    }
}
