/*
 * Fills a compatibility FlexLayout with one child view per item of a bound collection. Each child
 * is built from ItemTemplate, with the item as its binding context. Assigning ItemsSource clears
 * and rebuilds all children. If the new source raises collection-change notifications, the layout
 * also subscribes to it, so later Add and Remove notifications append or remove matching children
 * without a full rebuild.
 */
using System.Collections;
using System.Collections.Specialized;

namespace Dradavex.MyBoardGameCollection.Controls;

internal class BindableFlexLayout : Microsoft.Maui.Controls.Compatibility.FlexLayout
{
    public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
        nameof(ItemsSource),
        typeof(IEnumerable),
        typeof(BindableFlexLayout),
        null,
        BindingMode.OneWay,
        null,
        OnItemsSourceChanged);
    public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
        nameof(ItemTemplate), typeof(DataTemplate),
        typeof(BindableFlexLayout), null);

    public IEnumerable ItemsSource
    {
        get => (IEnumerable)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public DataTemplate ItemTemplate
    {
        get => (DataTemplate)GetValue(ItemTemplateProperty);
        set => SetValue(ItemTemplateProperty, value);
    }

    /// <summary>
    /// A null or non-enumerable new value leaves the layout empty. ItemTemplate must already be set
    /// when the source holds items, because CreateChildView dereferences it.
    /// </summary>
    private static void OnItemsSourceChanged(BindableObject bindable, object oldVal, object newVal)
    {
        var enumerable = newVal as IEnumerable;
        var layout = (BindableFlexLayout)bindable;
        layout.Children.Clear();
        if (enumerable != null)
        {
            foreach (var item in enumerable)
            {
                layout.Children.Add(layout.CreateChildView(item));
            }
        }

        layout.BindToChildrenChanged();
    }

    private void BindToChildrenChanged()
    {
        if (ItemsSource is INotifyCollectionChanged source)
            source.CollectionChanged += NotifyCollection_CollectionChanged;
    }

    /// <summary>
    /// Only Add and Remove actions change the children; Replace, Move and Reset notifications leave
    /// them as they are. Added items are appended at the end whatever their index in the source.
    /// </summary>
    private void NotifyCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        if (e.NewItems != null && e.Action == NotifyCollectionChangedAction.Add)
        {
            foreach (var item in e.NewItems)
            {
                Children.Add(CreateChildView(item));
            }
        }

        if (e.OldItems != null && e.Action == NotifyCollectionChangedAction.Remove)
        {
            foreach (var item in e.OldItems)
            {
                // Removal finds a child whose BindingContext is the same reference as the removed
                // item, scanning from the end and removing one child per removed item, so an item
                // present twice needs two removed entries to clear both children.
                for (var i = Children.Count - 1; i >= 0; i--)
                {
                    if (((BindableObject)Children[i]).BindingContext != item)
                    {
                        continue;
                    }

                    Children.RemoveAt(i);
                    break;
                }
            }
        }
    }

    private View CreateChildView(object item)
    {
        // The value set on the template is applied to the content it creates, which is what lets
        // the removal code match children to items through BindingContext.
        ItemTemplate.SetValue(BindingContextProperty, item);
        return (View)ItemTemplate.CreateContent();
    }
}
