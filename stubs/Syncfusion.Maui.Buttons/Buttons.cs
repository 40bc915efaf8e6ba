// Stands in for the Syncfusion.Maui.Buttons package (not served). SfButton is a MAUI Button, so a tap runs
// its Command (and Clicked) as MAUI does; the Syncfusion-only settings are kept.
namespace Syncfusion.Maui.Buttons;

public enum Alignment { Start, Top, End, Bottom }

public class SfButton : Button
{
    public static readonly BindableProperty ShowIconProperty =
        BindableProperty.Create(nameof(ShowIcon), typeof(bool), typeof(SfButton), false);

    public static readonly BindableProperty ImageAlignmentProperty =
        BindableProperty.Create(nameof(ImageAlignment), typeof(Alignment), typeof(SfButton), Alignment.Start);

    public bool ShowIcon { get => (bool)GetValue(ShowIconProperty); set => SetValue(ShowIconProperty, value); }

    public Alignment ImageAlignment { get => (Alignment)GetValue(ImageAlignmentProperty); set => SetValue(ImageAlignmentProperty, value); }
}
