/*
 * A label that shades its background while pressed and runs TappedCommand on release.
 */
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Gestures;

namespace Dradavex.MyBoardGameCollection.Controls;

public class TapLabel : Label {
    /// <summary>
    /// Holds the colour captured on press; until a press happens it is the default for Color.
    /// </summary>
    private Color _originalBackground;

    public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(LabelEx), null, BindingMode.OneWay, null, HandleTappedCommandChanged);

    private static void HandleTappedCommandChanged (BindableObject bindable, object oldvalue, object newvalue) {
        if (bindable is LabelEx control) {
            control.TappedCommand = newvalue as ICommand;
            control.GestureRecognizers.Clear();
            control.GestureRecognizers.Add(new TapGestureRecognizer { Command = control.TappedCommand });
        }
    }

    public ICommand TappedCommand { get { return (ICommand)GetValue(TappedCommandProperty); } set { SetValue(TappedCommandProperty, value); } }

    public TapLabel () {
        GestureRecognizers.Add(new PressedGestureRecognizer {
            Command = new Command(() => {
                // The pre-press colour is saved here so the release handler can put it back.
                _originalBackground = BackgroundColor;
                // #CFD8DC is the fixed highlight shown for the duration of the press.
                Background = Color.FromArgb("#CFD8DC");
            })
        });

        // The command runs on release rather than on press, after the background is restored.
        GestureRecognizers.Add(new ReleasedGestureRecognizer {
            Command = new Command(() => {
                Background = _originalBackground;
                TappedCommand?.Execute(null);
            })
        });
    }
}
