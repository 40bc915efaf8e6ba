/*
 * Shows a game's media entries as a wrapping row of icon and underlined label pairs, and tapping a
 * label opens that entry's address in the browser. A bindable MediaArray drives the control. The
 * property-changed callback unhooks the previous ObservableCollection and passes the new value to
 * the setter, which subscribes to collection changes and rebuilds the row. Every rebuild clears
 * all children first, so any add, remove or reset redraws the whole row. Dispose unhooks the
 * current collection.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;

namespace Dradavex.MyBoardGameCollection.Controls;

public class UrlMediaLayout : Microsoft.Maui.Controls.Compatibility.FlexLayout, IDisposable
{
    public static readonly BindableProperty MediaArrayProperty =BindableProperty.Create(
            nameof(MediaArray),
            typeof(IEnumerable<MediaForDetail>),
            typeof(UrlMediaLayout),
            null,
            BindingMode.OneWay,
            propertyChanged: HandleMediaChanged);

    /// <summary>
    /// Runs after the bindable value has changed, and it unhooks the old collection first so a list
    /// the page has let go of can no longer rebuild this layout.
    /// </summary>
    private static void HandleMediaChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        if (oldvalue is ObservableCollection<MediaForDetail> oldAsObservableCollection)
            oldAsObservableCollection.CollectionChanged -= ((UrlMediaLayout)bindable).Items_CollectionChanged;
        ((UrlMediaLayout)bindable).MediaArray = newvalue as IEnumerable<MediaForDetail>;
    }

    private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // The sender is the collection that raised the event, so the row is rebuilt from its
        // current contents whatever kind of change occurred.
        LoadMedia(sender as IEnumerable<MediaForDetail>);
    }

    public void Dispose()
    {
        if (MediaArray is ObservableCollection<MediaForDetail> mediaAsObservableCollection)
            mediaAsObservableCollection.CollectionChanged -= Items_CollectionChanged;
    }

    public IEnumerable<MediaForDetail> MediaArray
    {
        get => (IEnumerable<MediaForDetail>)GetValue(MediaArrayProperty);
        set
        {
            // From the property-changed callback the value is already set; setting it again from
            // code would drop the page's binding, and later games' media would not show.
            if (!ReferenceEquals(GetValue(MediaArrayProperty), value))
                SetValue(MediaArrayProperty, value);
            // Hooking the new collection makes later edits to it refresh the row, while other
            // enumerables are drawn only once.
            if (value is ObservableCollection<MediaForDetail> valueAsObservableCollection)
                valueAsObservableCollection.CollectionChanged += Items_CollectionChanged;
            LoadMedia(value);
        }
    }
    
    public UrlMediaLayout()
    {
        Direction = FlexDirection.Row;
        Wrap = FlexWrap.Wrap;
        
        HorizontalOptions = LayoutOptions.CenterAndExpand;
        VerticalOptions = LayoutOptions.Center;
        AlignContent = FlexAlignContent.Center;
        AlignItems = FlexAlignItems.Center;
    }

    private void LoadMedia(IEnumerable<MediaForDetail> items)
    {
        Children.Clear();
        // A null array yields an empty row, and each entry adds two children, so one Url entry and
        // one Video entry give four.
        foreach (var media in items ?? [])
        {
            var icon = new Glyph() 
            {
                GlyphSize = ResourceHelper.Get<double>("FontSizeSmall"),
                Margin = new Thickness(0, 0, 4, 0),
                VerticalOptions = LayoutOptions.Center,
            };

            // Url and Video entries get different glyphs and colors, while an entry of any other
            // type still gets a glyph with neither set.
            if (media.Type == Models.Enumerations.MediaTypes.Url)
            {
                icon.GlyphName = "\uF337";
                icon.GlyphColor = ResourceHelper.Get<Color>("PrimaryColor");
            }
            else if (media.Type == Models.Enumerations.MediaTypes.Video)
            {
                icon.GlyphName = "\uF40A";
                icon.GlyphColor = Colors.Red;
            }
            Children.Add(icon);
            // The lambda captures this iteration's entry, so each label opens its own Url.
            Children.Add(new LabelEx()
            {
                TextDecorations = TextDecorations.Underline,
                FontSize = ResourceHelper.Get<double>("FontSizeSmall"),
                Text = media.Name,
                TappedCommand = new Command(async () => await Helper.OpenBrowser(media.Url)),
                Margin = new Thickness(2, 0, 8, 0),
            });
        }
        
    }
} 
