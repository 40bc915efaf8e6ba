/*
 * Shows a single glyph inside a white rounded border and turns taps on the border into an optional
 * command. Each of the three glyph properties has a change handler that calls UpdateSource.
 * UpdateSource copies size, name and color onto the inner Glyph child and asks it to refresh, so
 * the child is kept in step only through that method.
 */
using CommunityToolkit.Mvvm.Input;
using SkiaSharp;
using SkiaSharp.Views.Maui.Controls;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Dradavex.MyBoardGameCollection.Controls;

public class GlyphRound : Microsoft.Maui.Controls.Border
{ 
    /// <summary>
    /// The tap recognizer added in the constructor reads this property at tap time; with the
    /// default OneTime mode a binding sets it once.
    /// </summary>
    public static readonly BindableProperty TappedCommandProperty =
        BindableProperty.Create(
            nameof(TappedCommand),
            typeof(ICommand),
            typeof(GlyphRound), null,
            Microsoft.Maui.Controls.BindingMode.OneTime);

    public ICommand TappedCommand
    {
        get => (ICommand)GetValue(TappedCommandProperty);
        set => SetValue(TappedCommandProperty, value);
    }

    public static readonly BindableProperty GlyphNameProperty =
        BindableProperty.Create(
            nameof(GlyphName),
            typeof(string),
            typeof(GlyphRound),
            null,
            Microsoft.Maui.Controls.BindingMode.OneWay,
            propertyChanged:HandleGlyphNameChanged);

    private static void HandleGlyphNameChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        GlyphRound o = (GlyphRound)bindable;
        o.GlyphName = (string)newvalue;
        // Besides refreshing the child, this handler raises PropertyChanged for GlyphName
        // explicitly; the color and size handlers do not.
        o.OnPropertyChanged(nameof(GlyphName));
        o.UpdateSource();
    }

    public string GlyphName
    {
        get => (string)GetValue(GlyphNameProperty);
        set => SetValue(GlyphNameProperty, value);
    }

    public static readonly BindableProperty GlyphColorProperty =
        BindableProperty.Create(
            nameof(GlyphColor),
            typeof(Color),
            typeof(GlyphRound),
            null,
            Microsoft.Maui.Controls.BindingMode.OneWay,
            propertyChanged: HandleGlyphColorChanged);

    private static void HandleGlyphColorChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        GlyphRound o = (GlyphRound)bindable;
        o.GlyphColor = (Color)newvalue;
        o.UpdateSource();
    }

    public Color GlyphColor
    {
        get => (Color)GetValue(GlyphColorProperty);
        set => SetValue(GlyphColorProperty, value);
    }

    public static readonly BindableProperty GlyphSizeProperty =
        BindableProperty.Create(
            nameof(GlyphSize),
            typeof(double),
            typeof(GlyphRound),
            null,
            Microsoft.Maui.Controls.BindingMode.OneWay,
            propertyChanged: HandleGlyphSizeChanged);

    private static void HandleGlyphSizeChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        GlyphRound o = (GlyphRound)bindable;
        o.GlyphSize = (double)newvalue;
        o.UpdateSource();
    }

    public double GlyphSize
    {
        get => (double)GetValue(GlyphSizeProperty);
        set => SetValue(GlyphSizeProperty, value);
    }

    private Glyph Glyph { get; set; }

    public GlyphRound()
    {
        // The child must exist before GlyphSize and GlyphColor are set below, because their change
        // handlers call UpdateSource, which writes to it. InputTransparent lets taps on the glyph
        // reach the border's recognizer.
        Glyph = new Glyph { InputTransparent = true };
        Content = Glyph;
        StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle { CornerRadius = 16 };
        Background = Colors.White;
        Padding = 6;
        GlyphSize = 20;
        GlyphColor = ResourceHelper.Get<Color>("TextPrimaryColor");
        // The lambda looks up TappedCommand on each tap, so a command set after construction is
        // used, and a null command makes the tap do nothing; no parameter is passed.
        GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => { TappedCommand?.Execute(null); }) });
    }

    internal void UpdateSource()
    {
        Glyph.GlyphSize = GlyphSize;
        Glyph.GlyphName = GlyphName;
        Glyph.GlyphColor = GlyphColor;
        Glyph.UpdateSource();
    }
}
