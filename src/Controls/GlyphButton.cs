/*
 * Provides an icon button whose glyph is drawn by a FontImageSource in the app's icon font, along
 * with that source type and its defaults. GlyphButton's GlyphName, GlyphColor and GlyphSize read
 * and write the image source directly. Their bindable properties only push new values into it
 * through change callbacks.
 */
using Microsoft;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Dradavex.MyBoardGameCollection.Controls
{
    public class FontAwesomeSolidImageSource : FontImageSource
    {
        public FontAwesomeSolidImageSource()
        {
            FontFamily = "icon-font";

            // Application.Current must exist when this runs, and the color is set only if the
            // resources hold a PrimaryColor entry.
            if (Application.Current.Resources.TryGetValue("PrimaryColor", out var primaryColor))
                Color = (Color)primaryColor;
        }
    }
    public class GlyphButton : ImageButton
    {
        #region Background Alpha

        public static readonly BindableProperty BackgroundAlphaProperty =
            BindableProperty.CreateAttached("BackgroundAlpha", typeof(float), typeof(GlyphButton), 1f,
                propertyChanged: (bindable, oldValue, newValue) => ((GlyphButton)bindable).BackgroundAlpha = (float)newValue);

        public float BackgroundAlpha
        {
            get => this.BackgroundColor.Alpha;
            // Keeps the red, green and blue parts and replaces only alpha. For example, red with
            // alpha 1 set to 0.5 becomes half-transparent red.
            set => this.BackgroundColor = Color.FromRgba(this.BackgroundColor.Red, this.BackgroundColor.Green, this.BackgroundColor.Blue, value);
        }
        #endregion Background Alpha

        #region Glyph Color

        public static readonly BindableProperty GlyphColorProperty =
            BindableProperty.CreateAttached("GlyphColor", typeof(Color), typeof(GlyphButton), Colors.Black,
                propertyChanged: (bindable, oldValue, newValue) => ((GlyphButton)bindable).GlyphColor = (Color)newValue);

        public Color GlyphColor
        {
            get => FontSource.Color;
            set => FontSource.Color = value;
        }
        #endregion Glyph Color

        #region Glyph Name
        public static readonly BindableProperty GlyphNameProperty =
            BindableProperty.CreateAttached("GlyphName", typeof(string), typeof(GlyphButton), "",
                propertyChanged: (bindable, oldValue, newValue) => ((GlyphButton)bindable).GlyphName = (string)newValue );
        public string GlyphName
        {
            get => FontSource.Glyph;
            set => FontSource.Glyph = value;
        }
        #endregion Glyph Name

        #region Glyph Size
        public static readonly BindableProperty GlyphSizeProperty =
            BindableProperty.CreateAttached("GlyphSize", typeof(double), typeof(GlyphButton), (double)18,
                propertyChanged: (bindable, oldValue, newValue) => ((GlyphButton)bindable).GlyphSize = (double)newValue );
        public double GlyphSize 
        { 
            get => FontSource.Size;
            set => FontSource.Size = value;
        }
        #endregion Glyph Size

        /// <summary>
        /// Casts Source on every access, so Source must stay a FontAwesomeSolidImageSource for the
        /// glyph properties to work.
        /// </summary>
        private FontAwesomeSolidImageSource FontSource => (FontAwesomeSolidImageSource)Source;

        public GlyphButton()
        {
            // The source is created first because the GlyphSize setter and the dynamic color
            // resource below write into it. Its Size of 18 is replaced by GlyphSize right after.
            Source = new FontAwesomeSolidImageSource() { Size = 18 };

            Aspect = Aspect.Center;

            GlyphSize = 28;
            WidthRequest = 36;
            HeightRequest = 36;
            CornerRadius = 4;
            Padding = 8;

            // Ties the glyph color to the ActionbarTextColor resource, so the change callback
            // pushes that color into the source whenever the resource is applied.
            SetDynamicResource(GlyphButton.GlyphColorProperty, "ActionbarTextColor");

            BackgroundColor = Colors.Transparent;
        }
    }
}
