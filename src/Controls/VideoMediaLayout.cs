/*
 * Shows only the Video entries of a game's media as a wrapping row of red icon and underlined
 * label pairs, and tapping a label opens the entry's address in the browser. Setting the bindable
 * MediaArray, through a binding or from code, subscribes to an ObservableCollection value and
 * rebuilds the row. The callback unhooks the collection being replaced. Each rebuild clears every
 * child first, and Dispose unhooks the current collection.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;

namespace Dradavex.MyBoardGameCollection.Controls;

public class VideoMediaLayout : Microsoft.Maui.Controls.Compatibility.FlexLayout, IDisposable
{
    public static readonly BindableProperty MediaArrayProperty = BindableProperty.Create(
        nameof(MediaArray),
        typeof(IEnumerable<MediaForDetail>),
        typeof(VideoMediaLayout),
        null,
        BindingMode.OneWay,
        propertyChanged: HandleMediaChanged);

    private static void HandleMediaChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        if (oldvalue is ObservableCollection<MediaForDetail> oldAsObservableCollection)
            oldAsObservableCollection.CollectionChanged -= ((VideoMediaLayout)bindable).Items_CollectionChanged;
        ((VideoMediaLayout)bindable).MediaArray = newvalue as IEnumerable<MediaForDetail>;
    }

    private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Rebuilds from the collection that raised the event, whatever kind of change it was.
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
            SetValue(MediaArrayProperty, value);
            if (value is ObservableCollection<MediaForDetail> valueAsObservableCollection)
            {
                // Removing the handler before adding it keeps it attached at most once, even when
                // the setter runs repeatedly for the same collection.
                valueAsObservableCollection.CollectionChanged -= Items_CollectionChanged;
                valueAsObservableCollection.CollectionChanged += Items_CollectionChanged;
            }
            LoadMedia(value);
        }
    }
    
    public VideoMediaLayout()
    {
        // Row direction with wrapping lets icon and label pairs flow onto new lines. The glyph's
        // right margin of 4 and the label's left margin of 2 keep each pair close, and the label's
        // right margin of 8 spaces the pairs apart.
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
        // Null gives an empty row, and non-Video entries are skipped, so three Url entries and one
        // Video entry yield two children.
        foreach (var media in items ?? [])
        {
            if (media.Type == Models.Enumerations.MediaTypes.Video)
            {
                Children.Add(new Glyph()
                {
                    GlyphName = "\uF40A",
                    GlyphColor = Colors.Red,
                    GlyphSize = ResourceHelper.Get<double>("FontSizeSmall"),
                    Margin = new Thickness(0, 0, 4, 0),
                    VerticalOptions = LayoutOptions.Center,
                });
                // The foreach variable is fresh on each iteration, so each label opens its own
                // entry's Url.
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
} 
