/*
 * Label with a bindable TappedCommand. Each time the command changes, the callback removes every
 * gesture recognizer on the label and adds one tap recognizer carrying the new command. So a tap
 * always runs the latest command, and a null command leaves a recognizer with nothing to run.
 */
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Color = Microsoft.Maui.Graphics.Color;


namespace Dradavex.MyBoardGameCollection.Controls
{
    public class LabelEx : Label
    {
        #region Properties
        public static readonly BindableProperty TappedCommandProperty =
            BindableProperty.Create(nameof(TappedCommand),
                                    typeof(ICommand),
                                    typeof(LabelEx),
                                    null,
                                    BindingMode.OneWay,
                                    null,
                                    HandleTappedCommandChanged);
        static void HandleTappedCommandChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is LabelEx controlDetail)
            {
                controlDetail.TappedCommand = newvalue as ICommand;
                // Clearing also removes any other recognizer added to the label, not just the
                // previous tap recognizer.
                controlDetail.GestureRecognizers.Clear();
                controlDetail.GestureRecognizers.Add(new TapGestureRecognizer { Command = controlDetail.TappedCommand });
            }
        }
        public ICommand TappedCommand
        {
            get => (ICommand)GetValue(TappedCommandProperty);
            set => SetValue(TappedCommandProperty, value);
        }
        #endregion

        #region Constructors
        public LabelEx()
        { }
        #endregion
    }
}
