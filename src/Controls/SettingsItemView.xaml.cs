/*
 * Renders one settings row: a header, an optional info line and an optional value, plus a tap
 * command. Header and Info are copied into the XAML labels only when the binding context changes
 * while the view is visible, whereas Value changes are pushed at once through HandleValueChanged
 * and UpdateValue.
 */
using System.Windows.Input;

namespace Dradavex.MyBoardGameCollection.Controls;

public partial class SettingsItemView : ContentView {
    public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(SettingsItemView), null, BindingMode.OneWay, null, HandleTappedCommandChanged);

    private static void HandleTappedCommandChanged (BindableObject bindable, object oldvalue, object newvalue) {
        if (bindable is SettingsItemView control) {
            control.TappedCommand = newvalue as ICommand;
            // Clearing first means each new command replaces the previous tap recognizer instead
            // of stacking another one.
            control.GestureRecognizers.Clear();
            control.GestureRecognizers.Add(new TapGestureRecognizer { Command = control.TappedCommand });
        }
    }

    /// <summary>
    /// The getter casts to ICommand, so any ICommand implementation can be read.
    /// </summary>
    public ICommand TappedCommand { get { return (ICommand)GetValue(TappedCommandProperty); } set { SetValue(TappedCommandProperty, value); } }


    public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(string), typeof(SettingsItemView));
    public string Header { get => (string)GetValue(HeaderProperty); set { SetValue(HeaderProperty, value); } }


    public static readonly BindableProperty InfoProperty = BindableProperty.Create(nameof(Info), typeof(string), typeof(SettingsItemView));
    public string Info { get => (string)GetValue(InfoProperty); set { SetValue(InfoProperty, value); } }


    /// <summary>
    /// ShowValue has no change handler, so toggling it takes effect only at the next UpdateValue
    /// call.
    /// </summary>
    public static readonly BindableProperty ShowValueProperty = BindableProperty.Create(nameof(ShowValue), typeof(bool), typeof(SettingsItemView), false, BindingMode.OneWay);
    public bool ShowValue { get => (bool)GetValue(ShowValueProperty); set { SetValue(ShowValueProperty, value); } }


    public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(string), typeof(SettingsItemView), null, BindingMode.TwoWay, null, HandleValueChanged);

    private static void HandleValueChanged (BindableObject bindable, object oldvalue, object newvalue) {
        if (bindable is SettingsItemView control) {
            control.Value = newvalue as string;
            control.UpdateValue();
        }
    }

    public string Value { get => (string)GetValue(ValueProperty); set { SetValue(ValueProperty, value); } }

    public SettingsItemView () {
        InitializeComponent();
    }


    protected override void OnBindingContextChanged () {
        base.OnBindingContextChanged();

        // A null context or a hidden view skips the copy, so a view shown later keeps its old
        // label text until the context changes again.
        if (BindingContext != null && IsVisible) {
            LabelHeader.Text = Header;
            // The info label is hidden when Info is null or empty, so rows without info show only
            // the header.
            LabelInfo.IsVisible = !string.IsNullOrEmpty(Info);
            LabelInfo.Text = Info;
            UpdateValue();
        }
    }

    /// <summary>
    /// Reads ShowValue and Value afresh on each call; both the value-change handler and the
    /// binding-context hook rely on it.
    /// </summary>
    private void UpdateValue () {
        LabelValue.IsVisible = ShowValue;
        LabelValue.Text = Value;
    }
}
