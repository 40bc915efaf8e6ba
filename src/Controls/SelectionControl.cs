/*
 * Shows a selected value or, when it is null or empty, a dimmed placeholder, with either a
 * tappable add glyph or a decorative search glyph at the right. The two labels and the search
 * glyph share grid cell (0,0), and UpdateView decides which label and which glyph are visible; the
 * add glyph sits in the auto-width second column. Changes to AddCommand, TextValue and EmptyText
 * each end in UpdateView, so the view is refreshed only through those setters.
 */
using System.Windows.Input;

namespace Dradavex.MyBoardGameCollection.Controls;

public class SelectionControl : GridEx {
    private Label _value;
    private Label _empty;
    private string _emptyText;
    private Glyph _plusButton;
    private Glyph _searchGlyph;

    public static readonly BindableProperty AddCommandProperty = BindableProperty.Create(nameof(AddCommand), typeof(ICommand), typeof(SelectionControl), null, BindingMode.OneWay, null, HandleAddCommandChanged);

    private static void HandleAddCommandChanged (BindableObject bindable, object oldvalue, object newvalue) {
        var control = (SelectionControl)bindable;
        control.AddCommand = (ICommand)newvalue;
        // The add glyph forwards taps straight to this command; UpdateView then hides the glyph
        // when the command is null.
        control._plusButton.TappedCommand = control.AddCommand;
        control.UpdateView();
    }

    public ICommand AddCommand { get { return (ICommand)GetValue(AddCommandProperty); } set { SetValue(AddCommandProperty, value); } }

    public static readonly BindableProperty TextValueProperty = BindableProperty.Create(nameof(TextValue), typeof(string), typeof(SelectionControl), null, BindingMode.OneWay, null, HandleTextValueChanged);

    private static void HandleTextValueChanged (BindableObject bindable, object oldvalue, object newvalue) {
        var control = (SelectionControl)bindable;
        control.TextValue = newvalue as string;
        control.UpdateView();
    }

    public string TextValue { get { return (string)GetValue(TextValueProperty); } set { SetValue(TextValueProperty, value); } }

    public string EmptyText { get => _emptyText; set { _emptyText = value; UpdateView(); } }

    /// <summary>
    /// Only the value label's line breaking is affected; the placeholder label keeps its own
    /// setting.
    /// </summary>
    public LineBreakMode LineBreakMode { get => _value.LineBreakMode; set => _value.LineBreakMode = value; }

    /// <summary>
    /// The empty-text colour is the value colour at 0x66 alpha. ToHex gives "#RRGGBB", so slicing
    /// from index 1 keeps "RRGGBB"; for example "#112233" becomes "#66112233".
    /// </summary>
    public Color TextColor { get => _value.TextColor; set { _value.TextColor = value; _empty.TextColor = Color.FromArgb("#66" + value.ToHex()[1..]); } }

    public SelectionControl () {
        ColumnSpacing = 0;

        RowDefinitions = [new () { Height = GridLength.Auto }];
        ColumnDefinitions = [new () { Width = GridLength.Star }, new () { Width = GridLength.Auto }];

        // On WinUI the gray grid background shows through the 1-unit padding around a white fill
        // spanning both columns, which draws a thin border.
        if (DeviceInfo.Platform == DevicePlatform.WinUI) {
            Background = Colors.Gray;
            Padding = 1;
            var background = new ContentView { Background = Colors.White, VerticalOptions = LayoutOptions.FillAndExpand };
            Children.Add(background, 0, 0);
            SetColumnSpan(background, 2);
        } else
            BackgroundColor = Colors.Transparent;

        // The value and placeholder labels are added without a position, so both land in column 0,
        // row 0 and overlap; UpdateView keeps only one visible.
        Children.Add(_value = new Label { VerticalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, FontSize = ResourceHelper.Get<double>("FontSizeTiny"), Text = "", Margin = new Thickness(8, 6, 0, 6) });
        Children.Add(_empty = new Label { VerticalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, FontSize = ResourceHelper.Get<double>("FontSizeSmall"), Text = "", Margin = new Thickness(8, 6, 0, 6), TextColor = ResourceHelper.Get<Color>("TextTertiaryColor") });

        // InputTransparent lets taps on the search glyph reach whatever lies beneath it in the
        // shared cell.
        Children.Add(_searchGlyph = new Glyph { GlyphName = "\uF349", VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.End, Margin = new Thickness(0, 4, 4, 4), GlyphSize = 14, GlyphColor = ResourceHelper.Get<Color>("TextSecondaryColor"), InputTransparent = true });

        Children.Add(_plusButton = new Glyph { GlyphName = "\uF415", Margin = new Thickness(0, 0, 2, 0) }, 1, 0);

        // Every platform but UWP gets a 1-unit gray line along the bottom edge.
        if (DeviceInfo.Platform != DevicePlatform.UWP)
            Children.Add(new ContentView { HeightRequest = 1, VerticalOptions = LayoutOptions.End, Background = Colors.Gray });
    }

    private void UpdateView () {
        _plusButton.IsVisible = AddCommand != null;
        _searchGlyph.IsVisible = AddCommand == null;

        _value.Text = TextValue;
        _empty.Text = EmptyText;

        // An empty string counts as no value, so "" shows EmptyText just as null does.
        if (string.IsNullOrEmpty(TextValue)) {
            _value.IsVisible = false;
            _empty.IsVisible = true;
        } else {
            _value.IsVisible = true;
            _empty.IsVisible = false;
        }
    }
}
