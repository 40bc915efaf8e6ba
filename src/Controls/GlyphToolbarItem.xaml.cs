/*
 * Toolbar item whose icon is a glyph from the icon-font font, built when the item is attached to a
 * parent.
 */
using System.Windows.Input;

namespace Dradavex.MyBoardGameCollection.Controls;

public class GlyphToolbarItem : ToolbarItem
{
    public string Glyph { get; set; }
    
    public Color GlyphColor { get; set; } = Colors.White;

    public GlyphToolbarItem()
    {

    }

    public GlyphToolbarItem(string text, string glyph, ICommand onTapped, object parameter = null)
    {
        // Null text stays null; otherwise the label is upper-cased with invariant rules.
        Text = text?.ToUpperInvariant();
        Glyph = glyph;
        Command = onTapped;

        if (parameter != null)
        {
            CommandParameter = parameter;
        }
    }

    protected override void OnParentSet()
    {
        base.OnParentSet();
        Load();
    }

    private void Load()
    {
        // Glyph and GlyphColor are plain properties read only here, so later changes show only
        // after the next parent change; other platforms get no explicit size.
        FontImageSource c = new FontImageSource { FontFamily = "icon-font", Glyph = Glyph, Color = GlyphColor };
        if (DeviceInfo.Platform == DevicePlatform.Android)
        {
            c.Size = 20;
        }
        else if (DeviceInfo.Platform == DevicePlatform.iOS)
        {
            c.Size = 18;
        }
        this.IconImageSource = c;
    }
}
