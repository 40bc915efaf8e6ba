/*
 * Backs an image carousel popup. OnNavigatedTo builds the image list once from navigation
 * parameters and picks the start index from a URL. The scroll commands wrap CurrentIndex around,
 * and zoom opens the current image in another popup. When a board game id was passed, the current
 * image can be saved as that game's main image and announced by event before the popup goes back.
 */
using System.Diagnostics;
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.Enumerations;
using Dradavex.MyBoardGameCollection.Objects;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;
using Microsoft.Maui.Devices;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class CarouselPopupViewModel : ViewModelBase
{
    /// <summary>
    /// Set only from the "boardgame-id" parameter; when it is empty, main-image marking is hidden
    /// and MarkAsMainImage does nothing.
    /// </summary>
    private string? _boardgameId;
    public int CurrentIndex
    {
        get => GetValue<int>();
        set => SetValue(value);
    }

    public bool ShowMarkMainButton => !string.IsNullOrEmpty(_boardgameId);
    public List<MediaForDetail> Media
    {
        get => GetValue<List<MediaForDetail>>();
        set => SetValue(value);
    }

    public ICommand ClosePopupCommand => GetCommand(async () =>
    {
        await NavigationService.GoBackAsync();
    });
    
    public ICommand MarkAsMainImageCommand => GetCommand(async () =>
    {
        await MarkAsMainImage();
    });

    public ICommand ScrollLeftCommand => GetCommand(() =>
    {
        ChangeIndex(-1);
    });

    public ICommand ZoomImageCommand => GetCommand(ZoomImage);

    public ICommand ScrollRightCommand => GetCommand(() =>
    {
        ChangeIndex(1);
    });

    public bool ShowZoomButton => DeviceInfo.Platform != DevicePlatform.WinUI;

    private DataRepository DataRepository { get; }

    private async Task MarkAsMainImage()
    {
        if (string.IsNullOrWhiteSpace(_boardgameId))
        {
            return;
        }
        Trace.WriteLine("MarkAsMain");
        // The item under CurrentIndex becomes the main image, and both its full and thumbnail URLs
        // are copied onto the stored board game.
        var mainImage = Media[CurrentIndex];
        var boardgame = await DataRepository.GetByIdAsync<Models.User.BoardGame>(_boardgameId);
        boardgame.ImageUrlThumb = mainImage.UrlThumb;
        boardgame.ImageUrl = mainImage.Url;
        await DataRepository.UpsertAsync<Models.User.BoardGame, BoardGameSavedEvent>(boardgame);
        PublishEvent<MainImageUpdatedEvent, MediaForDetail>(mainImage);
        ClosePopupCommand?.Execute(null);
    }

    public CarouselPopupViewModel(INavigationService navigationService, DataRepository dataRepository, IEventAggregator eventAggregator): base(navigationService, eventAggregator)
    {
        DataRepository = dataRepository;
    }

    private void ZoomImage()
    {
        // The navigation task is not awaited, so the command returns before the zoom popup opens.
        NavigateToAsync(Popup.Image, new NavigationParameters{{"url", Media[CurrentIndex].Url }}).ConfigureAwait(false);
    }

    private void ChangeIndex(int indexChange)
    {
        // Wraps at both ends: with three items, +1 from index 2 gives 0 and -1 from index 0 gives
        // 2.
        if (CurrentIndex + indexChange >= Media.Count)
        {
            CurrentIndex = 0;
            return;
        }
        if (CurrentIndex + indexChange < 0)
        {
            CurrentIndex = (Media.Count - 1);
            return;
        }

        CurrentIndex += indexChange;
    }
    
    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        // Once Media is set, later navigations to this view model keep the existing list and
        // position.
        if (Media != null) { return; }
        _boardgameId = GetParameterValue<string?>(parameters, "boardgame-id");
        var media = GetParameterValue<IEnumerable<MediaForDetail>>(parameters, "media", new List<MediaForDetail>());
        var mainImageUrl = GetParameterValue<string?>(parameters, "main-url");
        var mediaList = media.Where(x => x.Type == MediaTypes.Image).ToList();
        
        if (!string.IsNullOrWhiteSpace(_boardgameId))
        {
            foreach (var mediaItem in mediaList)
            {
                // Every image except the one matching "main-url" offers its own main button.
                mediaItem.ShowMainButton = mediaItem.Url != mainImageUrl;
            }
        }
            
        Media = mediaList;
        var currentUrl = GetParameterValue<string?>(parameters, "url");
        // Either URL form matches. For example, [video, A, B] opened with B's thumbnail URL
        // becomes [A, B] starting at 1, and no match (-1) starts at 0.
        var currentIndex = Media.FindIndex(x=>x.Url == currentUrl || x.UrlThumb == currentUrl);
        if (currentIndex < 0 || Media.Count <= currentIndex) { currentIndex = 0; }
        CurrentIndex = currentIndex;
        // ShowMarkMainButton reads a plain field, so its change is announced by hand after
        // _boardgameId is set.
        RaisePropertyChanged(nameof(ShowMarkMainButton));
    }
}
