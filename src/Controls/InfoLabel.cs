/*
 * Label that exposes a settable MessageOnTap string and registers a tap gesture recognizer when
 * constructed.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Dradavex.MyBoardGameCollection.Controls
{
    public class InfoLabel : Label
    {
        public string MessageOnTap { get; set; }

        #region Constructors
        public InfoLabel()
        {
            GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => { }) });
        }
        #endregion
    }
}
