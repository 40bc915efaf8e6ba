// Stands in for the Syncfusion.Maui.TabView package (not served). SfTabView holds its tab items, shows a MAUI
// Button per tab header above the tabs (only the selected one visible), and a tapped header selects its tab and raises
// SelectionChanged.
using System.Collections.ObjectModel;

namespace Syncfusion.Maui.TabView;

public class TabSelectionChangedEventArgs : EventArgs
{
    public double NewIndex { get; init; }
}

public class SfTabItem : ContentView
{
    public static readonly BindableProperty HeaderProperty =
        BindableProperty.Create(nameof(Header), typeof(string), typeof(SfTabItem));

    public string Header { get => (string)GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
}

public class TabItemCollection : ObservableCollection<SfTabItem> { }

[ContentProperty(nameof(Items))]
public class SfTabView : ContentView
{
    public static readonly BindableProperty SelectedIndexProperty =
        BindableProperty.Create(nameof(SelectedIndex), typeof(double), typeof(SfTabView), 0d, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfTabView)b).OnSelected((double)n));

    private readonly HorizontalStackLayout _headers = new();
    private readonly Grid _tabs = new();

    public SfTabView()
    {
        Items.CollectionChanged += (s, e) => ShowTabs();
        Content = new VerticalStackLayout { Children = { _headers, _tabs } };
    }

    public event EventHandler<TabSelectionChangedEventArgs> SelectionChanged;

    public TabItemCollection Items { get; } = new();

    public double SelectedIndex { get => (double)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }

    private void ShowTabs()
    {
        _headers.Children.Clear();
        _tabs.Children.Clear();
        foreach (var item in Items)
        {
            var header = new Button { Text = item.Header };
            header.Clicked += (s, e) => SelectedIndex = Items.IndexOf(item);
            _headers.Children.Add(header);
            _tabs.Children.Add(item);
        }
        ShowSelected();
    }

    // Every tab stays in the tree (so its bindings live); only the selected one is visible.
    private void ShowSelected()
    {
        foreach (var item in Items)
            item.IsVisible = Items.IndexOf(item) == (int)SelectedIndex;
    }

    private void OnSelected(double newIndex)
    {
        ShowSelected();
        SelectionChanged?.Invoke(this, new TabSelectionChangedEventArgs { NewIndex = newIndex });
    }
}
