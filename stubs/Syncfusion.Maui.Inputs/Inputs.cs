// Stands in for the Syncfusion.Maui.Inputs package (not served): the autocomplete and numeric entry the
// play-session page builds in code. Typing goes through the MAUI Entry each one holds.
using System.Collections;
using System.Globalization;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.Inputs.DropDownControls
{
    /// <summary>
    /// A text entry over a list of items: a typed text equal to an item's display text selects that item
    /// (any other text clears the selection before it is taken), and a selected item puts its display text in the entry.
    /// </summary>
    public abstract class DropDownListBase : SfDropdownEntry
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(DropDownListBase));

        public static readonly BindableProperty DisplayMemberPathProperty =
            BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(DropDownListBase));

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(DropDownListBase), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((DropDownListBase)b).OnSelectedItemChanged(n));

        public static readonly BindableProperty DropDownPlacementProperty =
            BindableProperty.Create(nameof(DropDownPlacement), typeof(DropDownPlacement), typeof(DropDownListBase), DropDownPlacement.Auto);

        protected DropDownListBase()
        {
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Text))
                    OnTextChanged(Text);
            };
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public string DisplayMemberPath { get => (string)GetValue(DisplayMemberPathProperty); set => SetValue(DisplayMemberPathProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public DropDownPlacement DropDownPlacement { get => (DropDownPlacement)GetValue(DropDownPlacementProperty); set => SetValue(DropDownPlacementProperty, value); }

        private string DisplayText(object item)
        {
            if (item == null)
                return null;
            if (string.IsNullOrEmpty(DisplayMemberPath))
                return item.ToString();
            return item.GetType().GetProperty(DisplayMemberPath)?.GetValue(item)?.ToString();
        }

        private void OnSelectedItemChanged(object item)
        {
            if (item != null && DisplayText(item) != Text)
                Text = DisplayText(item);
        }

        private void OnTextChanged(string text)
        {
            if (SelectedItem != null && DisplayText(SelectedItem) == text)
                return;
            var match = ItemsSource?.Cast<object>().FirstOrDefault(i => string.Equals(DisplayText(i), text, StringComparison.OrdinalIgnoreCase));
            if (match == null && SelectedItem != null)
            {
                // Typing over a picked item: its selection goes first, then the typed text reaches what the text is bound to.
                SelectedItem = null;
                Text = null;
                Text = text;
                return;
            }
            SelectedItem = match;
        }
    }
}

namespace Syncfusion.Maui.Inputs
{
    using Syncfusion.Maui.Inputs.DropDownControls;

    public class SfAutocomplete : DropDownListBase
    {
        public bool ShowSuggestionsOnFocus { get; set; } = true;
        public int MinimumPrefixCharacters { get; set; } = 1;
    }

    public enum NumericEntryUpDownPlacementMode { Inline, InlineVertical, Hidden }

    /// <summary>
    /// A number entry: the MAUI Entry shows <see cref="Value"/>, and a typed number becomes the new value.
    /// </summary>
    public class SfNumericEntry : ContentView
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double?), typeof(SfNumericEntry), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((SfNumericEntry)b).ShowValue());

        private readonly Entry _entry = new() { Keyboard = Keyboard.Numeric };

        public SfNumericEntry()
        {
            _entry.TextChanged += (s, e) =>
            {
                if (string.IsNullOrWhiteSpace(e.NewTextValue))
                    Value = null;
                else if (double.TryParse(e.NewTextValue, NumberStyles.Float, CultureInfo.CurrentCulture, out var value))
                    Value = value;
            };
            Content = _entry;
        }

        public double? Value { get => (double?)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public NumericEntryUpDownPlacementMode UpDownPlacementMode { get; set; }
        public double SmallChange { get; set; } = 1;

        private void ShowValue()
        {
            var text = Value?.ToString(CultureInfo.CurrentCulture);
            if (_entry.Text != text && !(Value.HasValue && double.TryParse(_entry.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out var shown) && shown == Value))
                _entry.Text = text;
        }
    }
}
