// Stands in for the Syncfusion.Maui.ListView package (not served). SfListView keeps its items, templates and
// selection and shows its rows through a MAUI CollectionView, which shows that selection: a row picked there (a tap)
// becomes the list's selection by its SelectionMode and raises SelectionChanged.
using System.Collections;
using System.Collections.ObjectModel;

namespace Syncfusion.Maui.ListView;

public enum SelectionMode { None, Single, SingleDeselect, Multiple, Extended }

public enum AutoFitMode { None, Height, DynamicHeight }

public abstract class ListViewLayout { }

public class LinearLayout : ListViewLayout { }

public class GridLayout : ListViewLayout
{
    public int SpanCount { get; set; } = 2;
}

public class ItemTappedEventArgs : EventArgs
{
    public object DataItem { get; init; }
}

public class ItemSelectionChangedEventArgs : EventArgs { }

public class SfListView : ContentView
{
    public static readonly BindableProperty ItemsSourceProperty =
        BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView),
            propertyChanged: (b, o, n) => ((SfListView)b)._rows.ItemsSource = (IEnumerable)n);

    public static readonly BindableProperty ItemTemplateProperty =
        BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView));

    public static readonly BindableProperty SelectedItemTemplateProperty =
        BindableProperty.Create(nameof(SelectedItemTemplate), typeof(DataTemplate), typeof(SfListView));

    public static readonly BindableProperty SelectedItemProperty =
        BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfListView), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfListView)b).KeepInSelection(n));

    public static readonly BindableProperty SelectedItemsProperty =
        BindableProperty.Create(nameof(SelectedItems), typeof(ObservableCollection<object>), typeof(SfListView), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfListView)b)._rows.SelectedItems = (ObservableCollection<object>)n,
            defaultValueCreator: b => new ObservableCollection<object>());

    public static readonly BindableProperty SelectionModeProperty =
        BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(SfListView), SelectionMode.Single);

    public static readonly BindableProperty AutoFitModeProperty =
        BindableProperty.Create(nameof(AutoFitMode), typeof(AutoFitMode), typeof(SfListView), AutoFitMode.None);

    public static readonly BindableProperty SelectionBackgroundProperty =
        BindableProperty.Create(nameof(SelectionBackground), typeof(Brush), typeof(SfListView));

    public static readonly BindableProperty ItemsLayoutProperty =
        BindableProperty.Create(nameof(ItemsLayout), typeof(ListViewLayout), typeof(SfListView),
            propertyChanged: (b, o, n) => ((SfListView)b)._rows.ItemsLayout = n is GridLayout grid
                ? new GridItemsLayout(grid.SpanCount, ItemsLayoutOrientation.Vertical)
                : LinearItemsLayout.Vertical);

    private readonly CollectionView _rows = new() { SelectionMode = Microsoft.Maui.Controls.SelectionMode.Single };
    private bool _tapping;

    public SfListView()
    {
        _rows.ItemTemplate = new RowTemplate(this);
        // The rows show the list's selection.
        _rows.SelectedItems = SelectedItems;
        _rows.SelectionChanged += (s, e) =>
        {
            // The selection shown changing with the tap raises this again: only the tap counts.
            if (_rows.SelectedItem is not { } item || _tapping)
                return;
            _tapping = true;
            _rows.SelectedItem = null;
            try { Tap(item); }
            finally { _tapping = false; }
        };
        Content = _rows;
    }

    public event EventHandler<ItemSelectionChangedEventArgs> SelectionChanged;

    public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
    public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
    public DataTemplate SelectedItemTemplate { get => (DataTemplate)GetValue(SelectedItemTemplateProperty); set => SetValue(SelectedItemTemplateProperty, value); }
    public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
    public ObservableCollection<object> SelectedItems { get => (ObservableCollection<object>)GetValue(SelectedItemsProperty); set => SetValue(SelectedItemsProperty, value); }
    public SelectionMode SelectionMode { get => (SelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
    public AutoFitMode AutoFitMode { get => (AutoFitMode)GetValue(AutoFitModeProperty); set => SetValue(AutoFitModeProperty, value); }
    public Brush SelectionBackground { get => (Brush)GetValue(SelectionBackgroundProperty); set => SetValue(SelectionBackgroundProperty, value); }
    public ListViewLayout ItemsLayout { get => (ListViewLayout)GetValue(ItemsLayoutProperty); set => SetValue(ItemsLayoutProperty, value); }

    /// <summary>
    /// What a finger on a row does: the selection by mode. Single (and None, whose page
    /// still reads the tapped row as its choice) selects the row; SingleDeselect does so too but clears it
    /// when it is the selected one; Multiple and Extended toggle it in SelectedItems.
    /// </summary>
    private void Tap(object item)
    {
        var selected = SelectedItems ??= new ObservableCollection<object>();
        var many = SelectionMode is SelectionMode.Multiple or SelectionMode.Extended;
        if (selected.Contains(item))
        {
            if (!many && SelectionMode != SelectionMode.SingleDeselect)
                return;
            selected.Remove(item);
        }
        else
        {
            if (!many)
                selected.Clear();
            selected.Add(item);
        }
        SelectedItem = selected.LastOrDefault();
        RefreshRows();
        SelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs());
    }

    // A selected item set from outside (a binding) is also the selection the rows show.
    private void KeepInSelection(object item)
    {
        var selected = SelectedItems;
        if (selected == null || (item != null && selected.Contains(item)))
            return;
        if (item == null || SelectionMode is not (SelectionMode.Multiple or SelectionMode.Extended))
            selected.Clear();
        if (item != null)
            selected.Add(item);
    }

    private void RefreshRows()
    {
        _rows.ItemsSource = null;
        _rows.ItemsSource = ItemsSource;
    }

    // Picks SelectedItemTemplate (when there is one) for the selected rows.
    private sealed class RowTemplate(SfListView list) : DataTemplateSelector
    {
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) =>
            list.SelectedItemTemplate != null && list.SelectedItems?.Contains(item) == true
                ? list.SelectedItemTemplate
                : list.ItemTemplate;
    }
}
