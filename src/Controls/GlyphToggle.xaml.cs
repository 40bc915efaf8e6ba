/*
 * Draws a glyph from the icon-font font as the image source and switches between a normal and a
 * toggled look driven by IsToggled. Every glyph, color, size and toggle property change calls
 * UpdateSource, which builds a new FontImageSource from the current values; attaching to a parent
 * rebuilds it too. Toggled colors use Transparent to mean not set: a transparent toggled glyph
 * color falls back to GlyphColor, and a transparent toggled background leaves the background
 * alone. The background shown before toggling is saved and put back when the toggle goes off.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Dradavex.MyBoardGameCollection.Controls;

public class GlyphToggle : Image
{
    /// <summary>
    /// Executed with a null parameter by the tap recognizer added in the constructor, which reads
    /// this property on each tap; when it is null a tap does nothing.
    /// </summary>
    public static readonly BindableProperty TappedCommandProperty =
        BindableProperty.Create(
            nameof(TappedCommand),
            typeof(ICommand),
            typeof(GlyphToggle), null,
            Microsoft.Maui.Controls.BindingMode.OneWay);

    public ICommand TappedCommand
    {
        get => (ICommand)GetValue(TappedCommandProperty);
        set => SetValue(TappedCommandProperty, value);
    }

    public static readonly BindableProperty GlyphNameProperty =
        BindableProperty.Create(
            nameof(GlyphName),
            typeof(string),
            typeof(GlyphToggle),
            null,
            Microsoft.Maui.Controls.BindingMode.OneWay,
            propertyChanged: HandleGlyphNameChanged);

    private static void HandleGlyphNameChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        GlyphToggle o = (GlyphToggle)bindable;
        o.GlyphName = (string)newvalue;
        o.UpdateSource();
    }

    public string GlyphName
    {
        get => (string)GetValue(GlyphNameProperty);
        set => SetValue(GlyphNameProperty, value);
    }

    public static readonly BindableProperty GlyphNameToggledProperty =
        BindableProperty.Create(
            nameof(GlyphNameToggled),
            typeof(string),
            typeof(GlyphToggle),
            null,
            Microsoft.Maui.Controls.BindingMode.OneWay,
            propertyChanged: HandleGlyphNameToggledChanged);

    private static void HandleGlyphNameToggledChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        GlyphToggle o = (GlyphToggle)bindable;
        o.GlyphNameToggled = (string)newvalue;
        o.UpdateSource();
    }

    public string GlyphNameToggled
    {
        get => (string)GetValue(GlyphNameToggledProperty);
        set => SetValue(GlyphNameToggledProperty, value);
    }

    public static readonly BindableProperty GlyphColorProperty =
        BindableProperty.Create(
            nameof(GlyphColor),
            typeof(Color),
            typeof(GlyphToggle),
            null,
            Microsoft.Maui.Controls.BindingMode.OneWay,
            propertyChanged: HandleGlyphColorChanged);

    private static void HandleGlyphColorChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        GlyphToggle o = (GlyphToggle)bindable;
        o.GlyphColor = (Color)newvalue;
        o.UpdateSource();
    }

    public Color GlyphColor
    {
        get => (Color)GetValue(GlyphColorProperty);
        set => SetValue(GlyphColorProperty, value);
    }
    public static readonly BindableProperty GlyphColorToggledProperty =
        BindableProperty.Create(
            nameof(GlyphColorToggled),
            typeof(Color),
            typeof(GlyphToggle),
            null,
            Microsoft.Maui.Controls.BindingMode.OneWay,
            propertyChanged: HandleGlyphColorToggledChanged);

    private static void HandleGlyphColorToggledChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        GlyphToggle o = (GlyphToggle)bindable;
        o.GlyphColorToggled = (Color)newvalue;
        o.UpdateSource();
    }

    public Color GlyphColorToggled
    {
        get => (Color)GetValue(GlyphColorToggledProperty);
        set => SetValue(GlyphColorToggledProperty, value);
    }

    public static readonly BindableProperty BackgroundToggledProperty =
        BindableProperty.Create(
            nameof(BackgroundToggled),
            typeof(Color),
            typeof(GlyphToggle),
            null,
            Microsoft.Maui.Controls.BindingMode.OneWay,
            propertyChanged: HandleBackgroundToggledChanged);

    private static void HandleBackgroundToggledChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        GlyphToggle o = (GlyphToggle)bindable;
        o.BackgroundToggled = (Color)newvalue;
        o.UpdateSource();
    }

    public Color BackgroundToggled
    {
        get => (Color)GetValue(BackgroundToggledProperty);
        set => SetValue(BackgroundToggledProperty, value);
    }

    public static readonly BindableProperty GlyphSizeProperty =
        BindableProperty.Create(
            nameof(GlyphSize),
            typeof(double),
            typeof(GlyphToggle),
            null,
            Microsoft.Maui.Controls.BindingMode.OneWay,
            propertyChanged: HandleGlyphSizeChanged);

    private static void HandleGlyphSizeChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        GlyphToggle o = (GlyphToggle)bindable;
        o.GlyphSize = (double)newvalue;
        o.UpdateSource();
    }

    public double GlyphSize
    {
        get => (double)GetValue(GlyphSizeProperty);
        set => SetValue(GlyphSizeProperty, value);
    }

    /// <summary>
    /// Taps do not change this value; it changes only when it is set or bound, so switching the
    /// look on tap needs something outside this class to set it.
    /// </summary>
    public static readonly BindableProperty IsToggledProperty =
        BindableProperty.Create(
            nameof(IsToggled),
            typeof(bool),
            typeof(GlyphToggle),
            null,
            Microsoft.Maui.Controls.BindingMode.OneWay,
            propertyChanged: HandleIsToggledChanged);

    private static void HandleIsToggledChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        GlyphToggle o = (GlyphToggle)bindable;
        o.IsToggled = (bool)newvalue;
        o.UpdateSource();
    }

    public bool IsToggled
    {
        get => (bool)GetValue(IsToggledProperty);
        set => SetValue(IsToggledProperty, value);
    }

    public GlyphToggle()
    {
        Aspect = Aspect.AspectFit;
        GlyphSize = 20;
        HorizontalOptions = LayoutOptions.Center;
        VerticalOptions = LayoutOptions.Center;
        // A dynamic resource, so the glyph color follows later changes to that resource, each of
        // which goes through HandleGlyphColorChanged and rebuilds the image.
        SetDynamicResource(GlyphColorProperty, "ActionbarTextColor");
        // Transparent marks both toggled colors as unset, which UpdateSource checks before using
        // them.
        BackgroundToggled = Colors.Transparent;
        GlyphColorToggled = Colors.Transparent;
        GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => { TappedCommand?.Execute(null); }) });
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        // A null name is compared as an empty string so Equals cannot throw.
        if((propertyName ?? "").Equals(nameof(IsToggled)))
        {
            // For IsToggled the image is rebuilt and base is skipped, so no PropertyChanged
            // notification is raised for IsToggled; every other property goes through base as
            // usual.
            UpdateSource();
            return;
        }
        base.OnPropertyChanged(propertyName);
    }

    /// <summary>
    /// Holds the background from before the toggled background was applied, restored when the
    /// toggle is off; _backgroundSaved tells whether it holds a value.
    /// </summary>
    private Color _background;

    private bool _backgroundSaved;

    protected override void OnParentSet()
    {
        base.OnParentSet();
        // Rebuilds the image whenever the control gets or loses a parent, so it reflects the
        // property values in effect at that point.
        UpdateSource();
    }

    public void UpdateSource()
    {          
        if (IsToggled)
        {
            if (BackgroundToggled != Colors.Transparent)
            {
                // Saving only once per toggled period keeps the original background; later calls
                // while still toggled would otherwise save the toggled color itself. Example:
                // white background, BackgroundToggled red; toggling on saves white and shows red,
                // another update while on keeps white saved, and toggling off restores white and
                // clears the flag.
                if (!_backgroundSaved)
                {
                    _background = BackgroundColor;
                    _backgroundSaved = true;
                }
                BackgroundColor = BackgroundToggled;
            }
            // Example: GlyphColorToggled left Transparent and GlyphColor black gives a black
            // toggled glyph, so only the glyph name differs from the normal look.
            Source = new FontImageSource { FontFamily = "icon-font", Size = GlyphSize, Glyph = GlyphNameToggled, Color = (GlyphColorToggled != Colors.Transparent) ? GlyphColorToggled : GlyphColor };
            return;        
        }
        
        // Runs only when a background was saved, so a toggle whose BackgroundToggled was
        // Transparent never overwrites BackgroundColor when switched off.
        if(_backgroundSaved)
        {
            this.BackgroundColor = _background;
            _backgroundSaved = false;
        }
        // The untoggled image uses GlyphName and GlyphColor; the toggled values are ignored here.
        Source = new FontImageSource { FontFamily = "icon-font", Size = GlyphSize, Glyph = GlyphName, Color = GlyphColor };        
    }
}
