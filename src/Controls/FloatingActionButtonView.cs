/*
 * A round floating action button: 64 by 64 with a corner radius of 32, half its width, and a soft
 * black shadow.
 */
using Microsoft;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Dradavex.MyBoardGameCollection.Controls
{
    public class FloatingActionButtonView : ImageButton
    {
        public FloatingActionButtonView()
        {
            CornerRadius = 32;
            Shadow = new Shadow()
            {
                Brush = Brush.Black,
                Offset = new Point(0, 0),
                Radius = 16,
                Opacity = .8f
            };
            Padding = 16;
            WidthRequest = 64;
            HeightRequest = 64;
        }
    }
}
