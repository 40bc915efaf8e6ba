/*
 * Formats MAUI colors, or the color of a solid brush, as #AARRGGBB hex strings with alpha first.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Dradavex.MyBoardGameCollection.Extensions
{
    public static class ColorExtensions
    {
        public static string GetHexString(this Color color)
        {
            // Channels are scaled from 0–1 to 0–255 and truncated, so 0.5 becomes 127 ("7F");
            // opaque red gives "#FFFF0000".
            int r = (int)(color.Red * 255);
            int g = (int)(color.Green * 255);
            int b = (int)(color.Blue * 255);
            int a = (int)(color.Alpha * 255); // Also print alpha since Android colors contain alpha
            return $"#{a:X2}{r:X2}{g:X2}{b:X2}";
        }

        public static string GetHexString(this Brush brush)
        {
            if (brush is Microsoft.Maui.Controls.SolidColorBrush solidColorBrush)
            {
                Color color = solidColorBrush.Color;
                int r = (int)(color.Red * 255);
                int g = (int)(color.Green * 255);
                int b = (int)(color.Blue * 255);
                int a = (int)(color.Alpha * 255); 
                return $"#{a:X2}{r:X2}{g:X2}{b:X2}";
            }
            // Gradient and other non-solid brushes have no single color, so they yield null.
            return null;
        }
    }
}
