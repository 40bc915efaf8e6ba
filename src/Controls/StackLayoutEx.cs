/*
 * A vertical stack with no spacing that runs a bindable TappedCommand on tap.
 */
using System.Windows.Input;

namespace Dradavex.MyBoardGameCollection.Controls;

public class StackLayoutEx : StackLayout {
    public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(StackLayoutEx), null, BindingMode.OneWay, null, HandleTappedCommandChanged);

    private static void HandleTappedCommandChanged (BindableObject bindable, object oldvalue, object newvalue) {
        if (bindable is StackLayoutEx view) {
            view.TappedCommand = newvalue as ICommand;
            // Recognizers are rebuilt on every change: one runs the bound command and a second
            // calls FlickerBackground, so each tap triggers both.
            view.GestureRecognizers.Clear();
            view.GestureRecognizers.Add(new TapGestureRecognizer { Command = view.TappedCommand });
            view.GestureRecognizers.Add(new TapGestureRecognizer {
                Command = new Command(() => {
                    view.FlickerBackground();
                })
            });
        }
    }

    /// <summary>
    /// The getter casts to ICommand, so any ICommand implementation can be read.
    /// </summary>
    public ICommand TappedCommand { get { return (ICommand)GetValue(TappedCommandProperty); } set { SetValue(TappedCommandProperty, value); } }

    public StackLayoutEx () {
        // Spacing 0 and vertical orientation are only the starting values; callers can still
        // override them after construction.
        Spacing = 0;
        Orientation = StackOrientation.Vertical;
    }

    private void FlickerBackground () {
    }
}
