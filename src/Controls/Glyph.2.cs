/*
 * Displays a single font glyph as an image and runs TappedCommand when tapped. Changing
 * GlyphFontFamily, GlyphName, GlyphColor or GlyphSize, or attaching the control to a parent, calls
 * UpdateSource. UpdateSource builds a new FontImageSource from the current values and resizes the
 * control to match.
 */
using System.Windows.Input;
using Microsoft;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.ListView;

namespace Dradavex.MyBoardGameCollection.Controls
{
    public class Glyph : Image
    {
        #region Commands
        /// <summary>
        /// Executed with a null parameter by the tap recognizer added in the constructor; with no
        /// command set, taps do nothing.
        /// </summary>
        public static readonly BindableProperty TappedCommandProperty =
            BindableProperty.Create("TappedCommand", typeof(ICommand), typeof(Glyph));

        public ICommand TappedCommand
        {
            get => (ICommand)GetValue(TappedCommandProperty);
            set => SetValue(TappedCommandProperty, value);
        }
        #endregion Commands

        #region Glyph Font Family
        public static readonly BindableProperty GlyphFontFamilyProperty =
            BindableProperty.Create("GlyphFontFamily", typeof(string), typeof(Glyph),
                propertyChanged: HandleGlyphFontFamilyChanged);
        /// <summary>
        /// Each of the four change handlers ends in UpdateSource, so the image is rebuilt from the
        /// latest value.
        /// </summary>
        private static void HandleGlyphFontFamilyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (Glyph)bindable;
            control.GlyphFontFamily = (string)newvalue;
            control.OnPropertyChanged(nameof(control.GlyphFontFamily));
            control.UpdateSource();
        }
        /// <summary>
        /// The font family string that contains the glyph
        /// </summary>
        public string GlyphFontFamily
        {
            get => (string)GetValue(GlyphFontFamilyProperty);
            set => SetValue(GlyphFontFamilyProperty, value);
        }
        #endregion Glyph Font Family

        #region Glyph Name
        public static readonly BindableProperty GlyphNameProperty =
            BindableProperty.Create("GlyphName", typeof(string), typeof(Glyph),
                propertyChanged: HandleGlyphNameChanged);
        private static void HandleGlyphNameChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (Glyph)bindable;
            control.GlyphName = (string)newvalue;
            control.OnPropertyChanged(nameof(control.GlyphName));
            control.UpdateSource();
        }
        /// <summary>
        /// The name of the Icon
        /// </summary>
        public string GlyphName
        {
            get => (string)GetValue(GlyphNameProperty);
            set => SetValue(GlyphNameProperty, value);
        }
        #endregion Glyph Name

        #region Glyph Color
        public static readonly BindableProperty GlyphColorProperty =
            BindableProperty.Create("GlyphColor", typeof(Color), typeof(Glyph),
                propertyChanged: HandleGlyphColorChanged);
        private static void HandleGlyphColorChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (Glyph)bindable;
            control.GlyphColor = (Color)newvalue;
            control.UpdateSource();
        }
        /// <summary>
        /// The color of the Icon
        /// </summary>
        public Color GlyphColor
        {
            get => (Color)GetValue(GlyphColorProperty);
            set => SetValue(GlyphColorProperty, value);
        }
        #endregion Glyph Color

        #region Glyph Size
        public static readonly BindableProperty GlyphSizeProperty =
            BindableProperty.Create("GlyphSize", typeof(double), typeof(Glyph),
                propertyChanged: HandleGlyphSizeChanged);
        private static void HandleGlyphSizeChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (Glyph)bindable;
            control.GlyphSize = (double)newvalue;
            control.UpdateSource();
        }
        /// <summary>
        /// The size of the Icon
        /// </summary>
        public double GlyphSize
        {
            get => (double)GetValue(GlyphSizeProperty);
            set => SetValue(GlyphSizeProperty, value);
        }
        #endregion Glyph Size

        /// <summary>
        /// The family and size assignments differ from their defaults, so their handlers already
        /// rebuild the image here, with GlyphName still null.
        /// </summary>
        public Glyph()
        {
            Background = Colors.Transparent;
            Aspect = Aspect.AspectFit;
            GlyphFontFamily = "icon-font";
            GlyphSize = 20;
            HorizontalOptions = LayoutOptions.Center;
            VerticalOptions = LayoutOptions.Center;
            GlyphColor = ResourceHelper.Get<Color>("PrimaryColor");

            GestureRecognizers.Add(
                    new TapGestureRecognizer()
                    {
                        Command = new Command(() => TappedCommand?.Execute(null))
                    }
                );

        }

        /// <summary>
        /// Rebuilding on parent change makes the image match the current properties once the
        /// control is placed in a layout.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            UpdateSource();
        }
        
        /// <summary>
        /// Passes the bound name and color to Update, which reads the font family and size itself.
        /// </summary>
        internal void UpdateSource()
        {
            Update(GlyphName, GlyphColor);
        }
        /// <summary>
        /// Can be called directly with a name and color other than the bound ones; the next
        /// property or parent change rebuilds the image from the bound values again. Width and
        /// height both follow GlyphSize, so the control is a square sized to the glyph, for example
        /// 20 by 20 with the constructor's size.
        /// </summary>
        public void Update(string glyphName, Color glyphColor)
        {
            this.HeightRequest = GlyphSize;
            this.WidthRequest = GlyphSize;
            Source = new FontImageSource()
            {
                FontFamily = GlyphFontFamily,
                Size = GlyphSize,
                Glyph = glyphName,
                Color = glyphColor
            };
        }
    }
}
