/*
 * Gesture recognizer element that holds a bindable Command and CommandParameter, so both can be
 * set from XAML bindings through their BindableProperty fields.
 */
using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace Dradavex.MyBoardGameCollection.Gestures
{
    public class ReleasedGestureRecognizer : Element, IGestureRecognizer
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(ReleasedGestureRecognizer));
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// The parameter binds TwoWay by default, so a binding with no explicit mode also writes
        /// changes back to its source.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(ReleasedGestureRecognizer), null, BindingMode.TwoWay);
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }
    }
}
