/*
 * Lists the media of one board game and one media type in a popup, and opens the edit popup for a
 * chosen entry. OnNavigatedTo loads the matching Media records once and converts each to a
 * MediaForList. Later changes arrive through the saved and deleted events, which
 * InitializeViewModel subscribes and DisposeViewModel releases. The handlers patch Items in place
 * on the UI thread, adding, updating or removing entries, so the list follows edits made in the
 * MediaEdit popup without a reload.
 */
using Dradavex.MyBoardGameCollection.Data;
using System.Collections.ObjectModel;
using Dradavex.MyBoardGameCollection.ViewModels.MediaList;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class MediaListPopupViewModel : ViewModelBase
{
    public Models.Enumerations.MediaTypes MediaType { get; set; }
    public string? BoardGameId { get; set; }
    public DataRepository DataRepository { get; }

    public string PopupTitle
    {
        get => GetValue<string>(nameof(PopupTitle));
        set => SetValue(value, nameof(PopupTitle));
    }

    public ObservableCollection<MediaForList>? Items
    {
        get => GetValue<ObservableCollection<MediaForList>>();
        set => SetValue(value);
    }

    public MediaForList? SelectedItem
    {
        get => GetValue<MediaForList>();
        set => SetValue(value);
    }

    /// <summary>
    /// The command argument is ignored; the bound SelectedItem is read instead.
    /// </summary>
    public ICommand ItemSelectedCommand => GetCommand<object>(
        async _ => await SelectedItemChanged(SelectedItem));

    public ICommand ClosePopupCommand => GetCommand(async () => await NavigationService.GoBackAsync());

    public MediaListPopupViewModel(INavigationService navigationService,
        DataRepository dataRepository,
        IEventAggregator eventAggregator)
        : base(navigationService, eventAggregator)
    {
        DataRepository = dataRepository;
    }

    private async Task SelectedItemChanged(MediaForList? item)
    {
        if (SelectedItem == null)
        {
            return;
        }
        var id = item!.Id;
        // The selection is cleared before navigating, so no entry stays highlighted on return and
        // choosing the same one again counts as a new change.
        SelectedItem = null;
        // The board game id and type are sent along with the media id, so the edit popup has them
        // if it creates a new item.
        await NavigateToAsync(Popup.MediaEdit,
            new NavigationParameters
            {
                { PopupParams.MediaEdit.MediaId, id },
                { PopupParams.MediaEdit.BoardGameId, BoardGameId },
                { PopupParams.MediaEdit.Type, MediaType}
            });
    }

    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        // Items is null only on the first navigation. Returning from the edit popup keeps the
        // existing list, which the event handlers have already updated.
        if (Items != null)
        {
            return;
        }
        // Falls back to "MEDIA ITEMS" and is always upper-cased; for example, a title of "Photos"
        // shows as "PHOTOS".
        PopupTitle = GetParameterValue(parameters, PopupParams.MediaList.Title, "MEDIA ITEMS").ToUpperInvariant();
        BoardGameId = GetParameterValue<string>(parameters, PopupParams.MediaList.BoardGameId);
        MediaType = GetParameterValue(parameters, PopupParams.MediaList.Type, Models.Enumerations.MediaTypes.Image);
        // The filter reads BoardGameId and MediaType, so both must be assigned before this query.
        var items = await DataRepository.GetAsync<Media, MediaForList>(source => Convert(source), x => x.BoardGameId == BoardGameId && x.Type == MediaType);
        Items = new ObservableCollection<MediaForList>(items);
    }

    protected override void InitializeViewModel()
    {
        SubscribeEvent<MediaSavedEvent, Media>(OnMediaUpdated);
        SubscribeEvent<MediaDeletedEvent, string>(OnMediaDeleted);
    }

    protected override void DisposeViewModel()
    {
        UnsubscribeEvent<MediaSavedEvent, Media>(OnMediaUpdated);
        UnsubscribeEvent<MediaDeletedEvent, string>(OnMediaDeleted);
    }

    private void OnMediaUpdated(Media media)
    {
        // Saves for other board games are ignored.
        if(media.BoardGameId != BoardGameId)
        {
            return;
        }
        // Matching by id chooses the path: an unknown id adds a converted entry, while a known id
        // copies name and URL onto the existing entry, which keeps its position.
        var item = Items?.FirstOrDefault(x => x.Id == media.Id);
        if (item == null)
        {
            // Collection changes are marshalled to the UI thread, as the bound list is changed
            // here.
            ThreadHelper.RunOnUiThread(() => Items.Add(Convert(media)));
            return;
        }
        item.Name = media.Name;
        item.Url = media.Url;
    }

    private void OnMediaDeleted(string mediaId)
    {
        ThreadHelper.RunOnUiThread(() =>
        {
            // Walks backwards so that RemoveAt does not shift the indices still to be visited.
            // Every entry with the id is removed; for example, matches at indices 1 and 3 are
            // removed as 3, then 1.
            for (var i = Items!.Count - 1; i >= 0; i--)
            {
                if (Items[i].Id == mediaId)
                {
                    Items.RemoveAt(i);
                }
            }
        });
    }
    /// <summary>
    /// IsImage is true only for the Image type; every other type maps to false.
    /// </summary>
    private static MediaForList Convert(Media source)
    {
        return new MediaForList
        {
            Id = source.Id,
            Name = source.Name,
            Url = source.Url,
            IsImage = source.Type == Models.Enumerations.MediaTypes.Image
        };
    }
}
