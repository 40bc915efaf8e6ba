// Stands in for the Maui.ColorPicker package (not served). The picker holds PickedColor (bound two-way by
// default) and raises PickedColorChanged on a real change; the user picks a color by typing its hex code
// into the MAUI Entry it shows.
namespace Maui.ColorPicker;

public class PickedColorChangedEventArgs : EventArgs
{
    public Color NewPickedColorValue { get; init; }
}

public class ColorPicker : ContentView
{
    public static readonly BindableProperty PickedColorProperty =
        BindableProperty.Create(nameof(PickedColor), typeof(Color), typeof(ColorPicker), Colors.Black, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((ColorPicker)b).OnPicked((Color)n));

    // No placeholder: the screen names the entry by the label before the picker, as a user reads it.
    private readonly Entry _hex = new();

    public ColorPicker()
    {
        _hex.Text = PickedColor.ToArgbHex();
        _hex.TextChanged += (s, e) =>
        {
            if (Color.TryParse(e.NewTextValue, out var color) && !color.Equals(PickedColor))
                PickedColor = color;
        };
        Content = _hex;
    }

    public event EventHandler<PickedColorChangedEventArgs> PickedColorChanged;

    public Color PickedColor { get => (Color)GetValue(PickedColorProperty); set => SetValue(PickedColorProperty, value); }

    private void OnPicked(Color newColor)
    {
        if (newColor != null && !(Color.TryParse(_hex.Text, out var shown) && shown.Equals(newColor)))
            _hex.Text = newColor.ToArgbHex();
        PickedColorChanged?.Invoke(this, new PickedColorChangedEventArgs { NewPickedColorValue = newColor });
    }
}
