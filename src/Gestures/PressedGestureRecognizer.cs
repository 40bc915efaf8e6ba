/*
 * Defines a gesture recognizer that carries a bindable ICommand and command parameter, both stored
 * through BindableProperty so they can be set from bindings; the class itself never runs the
 * command.
 */
using System.Windows.Input;

namespace Dradavex.MyBoardGameCollection.Gestures;

public class PressedGestureRecognizer : Element, IGestureRecognizer
{
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(PressedGestureRecognizer));

    /// <summary>
    /// Unlike Command, this property binds two-way by default.
    /// </summary>
    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(PressedGestureRecognizer), null, BindingMode.TwoWay);

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }
}
