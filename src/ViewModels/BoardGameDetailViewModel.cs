/*
 * Drives the detail screen for one board game, loading it from the local database when navigation
 * passes "id" or from the cloud service when it passes "cloudid", and exposing it as Item. Item,
 * IsLoading, FromCloud and CurrentImageIndex raise change notifications for the flags derived from
 * them, so bindings for the title, image arrows, delete icon and action buttons stay current.
 * OnNavigatedTo first handles the also-like redirect and delete-return parameters, then loads only
 * if no game is shown yet. Event subscriptions made in InitializeViewModel reload the game from
 * the database when it or its media change, and DisposeViewModel removes them. Commands open
 * popups, external web searches, the edit, play-log and loan screens, or add a cloud game to a
 * chosen collection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;
using Dradavex.MyBoardGameCollection.ViewModels.Controls;
using Controls.UserDialogs.Maui;

namespace Dradavex.MyBoardGameCollection.ViewModels;

/// <summary>
/// Item holds the shown game. It is null until OnNavigatedTo sets a name-only placeholder or a load
/// completes, and most commands read its members directly.
/// </summary>
public class BoardGameDetailViewModel : ViewModelBase
{
    /// <summary>
    /// Used by LoadFromCloud to fetch details and by ActionForum to build the forum link.
    /// </summary>
    private readonly BoardGameGeekCloudService _cloudService;
    /// <summary>
    /// Invoked once after the first load in OnNavigatedTo, on both the database and cloud paths.
    /// Reloads triggered by events do not call it.
    /// </summary>
    public Action OnAfterDataLoad { get; set; }
    public DataRepository DataRepository { get;  }
    /// <summary>
    /// For example, Name "Catan" and Year "1995" give "Catan (1995)". An empty or null Year gives
    /// just the name, and a null Item gives null.
    /// </summary>
    public string PageTitle
    {
        get
        {
            if (!string.IsNullOrEmpty(Item?.Year)) return Item.Name + " (" + Item.Year + ")";
            return Item?.Name;
        }
    }

    /// <summary>
    /// The setter notifies both arrow-button flags because their bindings depend on the index
    /// changing.
    /// </summary>
    public int CurrentImageIndex
    {
        get => GetValue<int>();
        set
        {
            SetValue(value);
            RaisePropertyChanged(nameof(ShowNextImageButton));
            RaisePropertyChanged(nameof(ShowPreviousImageButton));
        }
    }

    /// <summary>
    /// Hidden on WinUI. Elsewhere a null Item or null MediaImages makes the lifted comparison null
    /// &gt; 1, which is false, so arrows appear only with two or more images.
    /// </summary>
    public bool ShowPreviousImageButton
    {
        get
        {
            if (DeviceInfo.Platform == DevicePlatform.WinUI) return false;
            return Item?.MediaImages?.Count > 1;
        }
    }
    public bool ShowNextImageButton
    {
        get
        {
            if (DeviceInfo.Platform == DevicePlatform.WinUI) return false;
            return Item?.MediaImages?.Count > 1;
        }
    }

    /// <summary>
    /// Set to true in InitializeViewModel before any load, so the delete icon and action buttons
    /// stay hidden until the first fetch finishes.
    /// </summary>
    public bool IsLoading
    {
        get => GetValue<bool>();
        set
        {
            SetValue(value);
            RaisePropertyChanged(nameof(ShowMenuIconDelete));
            RaisePropertyChanged(nameof(ShowActionButtons));
        }
    }
    
    /// <summary>
    /// True only for games fetched from the cloud that are no longer loading. LoadFromDatabase sets
    /// FromCloud to false, which hides these buttons for stored games.
    /// </summary>
    public bool ShowActionButtons => !IsLoading && FromCloud;

    /// <summary>
    /// Only stored games (IsNew false) offer deletion, and never while a load is running.
    /// </summary>
    public bool ShowMenuIconDelete => Item is not null && !Item.IsNew && !IsLoading;

    public bool FromCloud
    {
        get => GetValue<bool>();
        set
        {
            SetValue(value);
            RaisePropertyChanged(nameof(ShowActionButtons));
        }
    }

    /// <summary>
    /// Every flag that reads Item is re-notified here, because none of them are stored values.
    /// </summary>
    public BoardGameForDetail Item { get => GetValue<BoardGameForDetail>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(ShowNextImageButton)); ;
                RaisePropertyChanged(nameof(ShowPreviousImageButton));
                RaisePropertyChanged(nameof(PageTitle));
                RaisePropertyChanged(nameof(ShowMenuIconDelete));
                RaisePropertyChanged(nameof(ShowActionButtons));
            }
        }


    public ICommand PreviousImageCommand => GetCommand(() => ChangeImageIndex(-1));
    public ICommand NextImageCommand => GetCommand(() => ChangeImageIndex(1));
    /// <summary>
    /// Add(false) closes the screen after saving, while Add(true) opens the edit page for the new
    /// game.
    /// </summary>
    public ICommand AddCommand => GetCommand(async () => await Add(false));
    public ICommand AddThenEditCommand => GetCommand(async () => await Add(true));
    public ICommand EditCommand => GetCommand(async () => await Edit());
    public ICommand DeleteCommand => GetCommand(async () => await Delete());
    public ICommand ToggleFavoriteCommand => GetCommand(async () => await ToggleFavorite());
    /// <summary>
    /// ShowBoardGame does nothing when ParentGameId is empty, so this is a no-op for games without
    /// a parent.
    /// </summary>
    public ICommand ParentGameClickedCommand => GetCommand(async () =>
        await ShowBoardGame(Item.ParentGameId, Item.ParentGameName));

    public ICommand ShowPopupExpansionsCommand => GetCommand(async () => await ShowTextPopup(Resources.Strings.AppResources.Expansions, Item.ExpansionNames));
    public ICommand ShowPopupAlternativeNamesCommand => GetCommand(async () => await ShowTextPopup(Resources.Strings.AppResources.AlternativeNames, Item.AlternativeNames));
    public ICommand ShowPopupCategoriesCommand => GetCommand(async () => await ShowTextPopup(Resources.Strings.AppResources.Categories, Item.Categories, true));
    public ICommand ShowPopupTypesCommand => GetCommand(async () => await ShowTextPopup(Resources.Strings.AppResources.Types, Item.Types, true));
    public ICommand ShowPopupMechanicsCommand => GetCommand(async () => await ShowTextPopup(Resources.Strings.AppResources.Mechanics, Item.Mechanics, true));
    public ICommand ShowPopupAwardsCommand => GetCommand(async () => await ShowTextPopup(Resources.Strings.AppResources.Awards, Item.Awards, true));
    public ICommand ShowPopupDesignersCommand => GetCommand(async () => await ShowTextPopup(Resources.Strings.AppResources.Designers, Item.Designers));
    public ICommand ShowPopupPublishersCommand => GetCommand(async () => await ShowTextPopup(Resources.Strings.AppResources.Publishers, Item.Publishers));
    public ICommand ShowPopupArtistsCommand => GetCommand(async () => await ShowTextPopup(Resources.Strings.AppResources.Artists, Item.Artists));
    public ICommand ShowPopupDescriptionCommand => GetCommand(async () => await ShowTextPopup(Resources.Strings.AppResources.Description, Item.Description, true));
    public ICommand ShowPopupTagsCommand => GetCommand(async () => await ShowTextPopup(Resources.Strings.AppResources.Tags, Item.Tags));



    public ICommand ShowCurrentImageCommand => GetCommand(async () => await ShowCurrentImage());

    public ICommand ActionBarcodeCommand => GetCommand(async () => await ActionBarcode());
    public ICommand ActionShareCommand => GetCommand(async () => await ActionShare());
    public ICommand ActionImagesCommand => GetCommand(async () => await ActionImages());
    public ICommand ActionAmazonCommand => GetCommand(async () => await ActionAmazon());
    public ICommand ActionEbayCommand => GetCommand(async () => await ActionEbay());
    public ICommand ActionGoogleCommand => GetCommand(async () => await ActionGoogle());
    public ICommand ActionCommentsCommand  => GetCommand(async () => await ActionComments());
    public ICommand ActionForumCommand => GetCommand(async () => await ActionForum());
    public ICommand ActionVideosCommand => GetCommand(async () => await ActionVideos());
    public ICommand ActionAlsoLikedCommand => GetCommand(async () => await ActionAlsoLiked());
    public ICommand ActionYouTubeCommand => GetCommand(async () => await ActionYouTube());
    public ICommand ActionMusicCommand => GetCommand(async () => await ActionMusic());
    public ICommand ActionWebCommand => GetCommand(async () => await ActionWeb());
    public ICommand ActionPricesCommand => GetCommand(async () => await ActionPrices());
    public ICommand ActionLogPlayCommand => GetCommand(async () => await ActionLogPlay());
    public ICommand ActionLoanCommand => GetCommand(async () => await ActionLoan());
    
    /// <summary>
    /// Set from the "opened-as-also-like" parameter. When true, OnNavigatedFrom adds
    /// "back-from-also-like", and CheckForBackFromAlsoLike reacts to it on the page being returned
    /// to.
    /// </summary>
    public bool IsAlsoLiked { get; private set; }

    public BoardGameDetailViewModel(INavigationService navigationService, DataRepository dataRepository, IEventAggregator eventAggregator, BoardGameGeekCloudService cloudService, IUserDialogs userDialogs)
         : base(navigationService, eventAggregator, userDialogs)
    {
        DataRepository = dataRepository;
        _cloudService = cloudService;
    }

    /// <summary>
    /// Subscribes to database and media events so the shown game reloads after edits made on other
    /// screens.
    /// </summary>
    protected override void InitializeViewModel()
    {
        IsLoading = true;
        SubscribeEvent<BoardGameSavedEvent, BoardGame>(OnBoardGameUpdated);
        SubscribeEvent<MediaSavedEvent, Media>(OnMediaUpdated);
        SubscribeEvent<MediaDeletedEvent, string>(OnMediaRemoved);
    }

    /// <summary>
    /// Unsubscribes with the same handler methods used to subscribe, so the handlers are removed
    /// and no longer reload a disposed screen.
    /// </summary>
    protected override void DisposeViewModel()
    {
        UnsubscribeEvent<BoardGameSavedEvent, BoardGame>(OnBoardGameUpdated);
        UnsubscribeEvent<MediaSavedEvent, Media>(OnMediaUpdated);
        UnsubscribeEvent<MediaDeletedEvent, string>(OnMediaRemoved);
    }

    /// <summary>
    /// The event carries only the media id, not its game, so any media deletion reloads the shown
    /// game.
    /// </summary>
    private async void OnMediaRemoved(string id)
    {
        if (Item is null) return;
        await LoadFromDatabase(Item.Id);
    }

    /// <summary>
    /// Ignores media for other games. When Item is null, Item?.Id is null and only media with a
    /// null BoardGameId would pass.
    /// </summary>
    private async void OnMediaUpdated(Media media)
    {
        if (media == null || media.BoardGameId != Item?.Id) return;
        await LoadFromDatabase(media.BoardGameId);
    }

    /// <summary>
    /// Reloads only when the saved game is the one shown, comparing by Id.
    /// </summary>
    private async void OnBoardGameUpdated(BoardGame item)
    {
        if (item == null) return;
        if (item.Id != Item?.Id) return;
        await LoadFromDatabase(item.Id);
    }

    public override void OnNavigatedFrom(INavigationParameters parameters)
    {
        base.OnNavigatedFrom(parameters);
        // The flag travels back in the navigation parameters so the previous detail screen reopens
        // its recommendations popup.
        if(IsAlsoLiked) parameters?.Add("back-from-also-like", true);
    }

    /// <summary>
    /// The order matters. The two also-like redirects and the delete return each end the method
    /// early. A screen that already shows a game, for example after a popup closes, skips
    /// reloading.
    /// </summary>
    public override async void OnNavigatedTo(INavigationParameters parameters)
    {

        Log(" ¨¨¨¨¨¨¨¨¨ ScreenLoad Begin.");
        base.OnNavigatedTo(parameters);

        // Returning from an also-like detail page reopens the recommendations popup instead of
        // reloading anything.
        if (await CheckForBackFromAlsoLike(parameters)) return;

        // This screen acts only as a relay here: it opens a new detail page marked as also-like,
        // passing on cloudid, name and year.
        if (await CheckForAlsoLike(parameters)) return;

        if (await CheckForItemDeleted(parameters)) return;

        if (Item is not null) return; // item already loaded

        var sw = Stopwatch.StartNew();

        // Defaults to false when the parameter is absent.
        IsAlsoLiked = GetParameterValue(parameters, "opened-as-also-like", false);

        var name = GetParameterValue<string>(parameters, "name");
        // A name-only placeholder lets the title appear while the real data loads.
        // LoadFromDatabase clears it, while LoadFromCloud keeps its name.
        if (!string.IsNullOrEmpty(name)) Item = new BoardGameForDetail() { Name = name };

        var id = GetParameterValue<string>(parameters, "id");
        var cloudId = GetParameterValue<string>(parameters, "cloudid");
        var prepareId = GetParameterValue<string>(parameters, "prepareid");


        // When both id and cloudid are given, the database copy wins.
        if (!string.IsNullOrEmpty(id))
        {
            await LoadFromDatabase(id);
            OnAfterDataLoad?.Invoke();
        }
        else if (!string.IsNullOrEmpty(cloudId))
        {
            await LoadFromCloud(cloudId);
            OnAfterDataLoad?.Invoke();
        }
        else
        {
            // Neither id nor cloudid was given. Item may still hold the name placeholder, and
            // IsLoading stays true from initialization.
            ShowToast("Invalid boardgame. Please reload.");
        }
        // Logs two timings: Helper.Stopwatch's elapsed time and sw, the time spent on this
        // method's data load.
        Log($" ¨¨¨¨¨¨¨¨¨ ScreenLoad: {Helper.Stopwatch.ElapsedMilliseconds} ms. Screen Data Load: {sw.ElapsedMilliseconds} ms.");
        // Runs after either load path or the toast, but not when one of the earlier checks
        // returned.
        App.Ads.ShowInterstitial(Objects.AdDirector.AdType.Detail);
    }

    /// <summary>
    /// FromCloud is cleared first, so the action buttons for cloud games hide as soon as a stored
    /// game starts loading.
    /// </summary>
    private async Task LoadFromDatabase(string id)
    {
        FromCloud = false;
        IsLoading = true;
        try
        {
            // Setting null first raises every Item notification with no game. While the fetch
            // runs, the title is null, the image arrows are hidden and any name placeholder is
            // dropped.
            Item = null;
            Item = await DataRepository.GetBoardGameForDetailById(id);
            // The reloaded game may have fewer images, so the shown one is the first again.
            CurrentImageIndex = 0;
        }
        finally
        {
            // Resets the flag even if the repository throws. The exception still reaches the
            // caller, which here is an async void handler or OnNavigatedTo.
            IsLoading = false;
        }
    }

    /// <summary>
    /// Unlike LoadFromDatabase, failures are caught. The crash is reported with the cloudId and a
    /// generic error is shown, while Item keeps its previous value (the placeholder or null).
    /// </summary>
    private async Task LoadFromCloud(string cloudId)
    {
        try
        {
            FromCloud = true;
            IsLoading = true;

            var sw = Stopwatch.StartNew();
            var result = await _cloudService.GetDetailAsBoardGameForDetailAsync(DataRepository, cloudId);
            // A name passed in navigation overrides the fetched one. For example, a placeholder
            // "Catan" stays even if the cloud returns a different title, and with no placeholder
            // the cloud name is used.
            result.Name = Item?.Name ?? result.Name;
            Item = result;
            Helper.LogDebug($"FETCH CLOUD: {sw.ElapsedMilliseconds}ms.");
        }
        catch (Exception exception)
        {
            AnalyticsHelper.SendCrash(exception, new Dictionary<string, string>{{"cloudId", cloudId}});
            ShowError("Something went wrong.");
        }
        finally
        {
            IsLoading = false;
        }
    }

    private async Task ActionBarcode()
    {
        // Games without a barcode open nothing and record no event.
        if (Item?.Barcode is null) return;
        TrackEvent("BoardgameDetail.ActionBarcode", new Dictionary<string, string>{{"barcode", Item.Barcode}});

        await NavigateToAsync(
            Popup.Barcode, 
            new NavigationParameters { { "barcode", Item.Barcode } });


    }


    private async Task ActionShare()
    {
        TrackEvent("BoardgameDetail.ShowShare", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});
        var url = !string.IsNullOrEmpty(Item.CloudId) ? "https://boardgamegeek.com/boardgame/" + Item.CloudId :
            "https://boardgamegeek.com/geeksearch.php?action=search&objecttype=boardgame&q=" +
            Uri.EscapeDataString(Item.Name ?? string.Empty);

        await Share("Share Boardgame", Item.Name, "Checkout " + Item.Name, url);
    }

    private async Task ActionImages()
    {
        TrackEvent("BoardgameDetail.ShowImages", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});
        // tbm=isch asks Google for image results for the game's name.
        await Helper.OpenBrowser("https://www.google.com/search?q=" + Item.Name.AsUrlParameter() + "&tbm=isch");
    }

    private async Task ActionForum()
    {
        TrackEvent("BoardgameDetail.ShowForum", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});
        // GetForumUrl may return an empty string, and in that case no browser opens.
        var url = _cloudService.GetForumUrl(Item.CloudId, Item.Name);
        if (!string.IsNullOrEmpty(url))
            await Helper.OpenBrowser(url);
    }

    private async Task ActionAmazon()
    {
        TrackEvent("BoardgameDetail.ShowAmazon", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});
        await Helper.OpenBrowser(
            "https://www.amazon.com/gp/search?ie=UTF8&tag=AFFILIATE_TAG&linkCode=ur2&linkId=AFFILIATE_LINK_ID&camp=1789&creative=9325&index=toys-and-games&keywords=" +
            Item?.Name.AsUrlParameter());
    }

    private async Task ActionEbay()
    {
        TrackEvent("BoardgameDetail.ShowEbay", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});
        // The eBay language is asked for only when none is stored, and the choice is saved for
        // later calls.
        var languageCode = AppSettings.EbayLanguageCode;

        if (string.IsNullOrEmpty(languageCode))
        {
            var selectLanguageText = await UserDialogs.ActionSheetAsync(null, null, Resources.Strings.AppResources.Cancel,
                null, null, true, default, Ebay.GetLanguages());

            // Cancelling leaves the setting empty, so the prompt appears again next time.
            if (selectLanguageText == Resources.Strings.AppResources.Cancel) return;

            var languageItem = Ebay.GetEbayItemByLanguageText(selectLanguageText);

            // If the chosen text matches no item, a null code is stored, so the prompt also
            // reappears next time; BuildUrl is then called with null.
            languageCode = languageItem?.LanguageCode;
            AppSettings.EbayLanguageCode = languageCode;
        }

        await Helper.OpenBrowser(Ebay.BuildUrl(Item.Name, languageCode));
    }

    private async Task ActionGoogle()
    {
        TrackEvent("BoardgameDetail.ShowGoogle", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});
        await Helper.OpenBrowser("https://www.google.com/search?q=" + Item.Name.AsUrlParameter());
    }

    private async Task ActionComments()
    {
        TrackEvent("BoardgameDetail.ShowComments", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});
        await NavigateToAsync(Popup.Comments, new NavigationParameters { { "cloudid", Item.CloudId } });
    }

    private async Task ActionVideos()
    {
        TrackEvent("BoardgameDetail.ShowVideos", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});
        await NavigateToAsync(Popup.Videos, new NavigationParameters { { "cloudid", Item.CloudId } });
    }

    /// <summary>
    /// Also called from CheckForBackFromAlsoLike, which passes no game check of its own, hence the
    /// null guard here.
    /// </summary>
    private async Task ActionAlsoLiked()
    {
        if (Item == null) return;

        TrackEvent("BoardgameDetail.ShowRecommended", new Dictionary<string, string>{{"cloud-id", Item.CloudId}, {"name", Item.Name}});
        await NavigateToAsync(Popup.Recommended, new NavigationParameters { { "cloudid", Item.CloudId } });
    }

    private async Task ActionYouTube()
    {

        TrackEvent("BoardgameDetail.ShowYouTube", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});
        await Helper.OpenBrowser("https://www.youtube.com/results?search_query=" + Item.Name.AsUrlParameter());
    }

    private async Task ActionMusic()
    {
        TrackEvent("BoardgameDetail.ShowMusic", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});
        // Prefers the cloud id. Without one, it falls back to a slug made from the name, and with
        // neither nothing opens.
        if (!string.IsNullOrEmpty(Item.CloudId))
            await Helper.OpenBrowser("https://melodice.org/playlist/" + Item.CloudId + "?utm_source=my-board-game-collection").ConfigureAwait(false);
        else if (!string.IsNullOrEmpty(Item.Name))
            await Helper.OpenBrowser("https://melodice.org/playlist/" + Item.Name.GenerateSlug() + "?utm_source=my-board-game-collection").ConfigureAwait(false);
    }

    private async Task ActionWeb()
    {
        TrackEvent("BoardgameDetail.ShowWeb", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});
        await Helper.OpenBrowser("https://www.boardgamegeek.com/boardgame/" + Item.CloudId).ConfigureAwait(false);
    }

    private async Task ActionPrices()
    {
        TrackEvent("BoardgameDetail.ShowPrices", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});
        await Helper.OpenBrowser("https://boardgameprices.com/item/search?search=" + Item.Name.AsUrlParameter());
    }

    private async Task ActionLogPlay()
    {
        TrackEvent("BoardgameDetail.LogPlay", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});
        // Passes the local database id, so the play session links to the stored game.
        await NavigateToAsync(Pages.PlaySessionEdit, new NavigationParameters { { "boardgame-id", Item.Id }, { "boardgame-name", Item.Name } });
    }

    private async Task ActionLoan()
    {
        TrackEvent("BoardgameDetail.Loan", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});
        await NavigateToAsync(Popup.Loan, new NavigationParameters { { "boardgame-id", Item.Id }, { "boardgame-name", Item.Name } });
    }

    public async Task Delete()
    {
        // Only stored games can be deleted. New or missing items return without asking for
        // confirmation.
        if (Item is null || Item.IsNew) return;

        await ConfirmDelete(Item?.Name, null);
    }

    /// <summary>
    /// Wraps around at both ends. With three images, index 0 minus 1 gives -1, which becomes 2, and
    /// index 2 plus 1 gives 3, which becomes 0.
    /// </summary>
    private void ChangeImageIndex(int indexChange)
    {
        var imageIndex = CurrentImageIndex + indexChange;
        if (imageIndex < 0) imageIndex = Item.MediaImages.Count - 1;
        if (imageIndex >= Item.MediaImages.Count) imageIndex = 0;

        CurrentImageIndex = imageIndex;
    }

    /// <summary>
    /// publishedYear defaults to 0, which is sent as an empty "year". The parent-game command
    /// relies on this because it passes no year.
    /// </summary>
    private async Task ShowBoardGame(string id, string name, int publishedYear = 0)
    {
        if (string.IsNullOrEmpty(id)) return;

        await NavigateToAsync(Pages.BoardGame, new NavigationParameters
        {
            { "id", id },
            { "name", name },
            { "year", publishedYear > 0 ? publishedYear.ToString() : "" }
        });
    }

    /// <summary>
    /// CurrentImageIndex must be within MediaImages, which ChangeImageIndex and a reload keep true.
    /// </summary>
    private async Task ShowCurrentImage()
    {
        var button = Item.MediaImages[CurrentImageIndex];

        await NavigateToAsync(Popup.Image, new NavigationParameters
        {
            {"description", button.Name},
            {"url", button.Url},
            {"url-thumb", button.UrlThumb},
            {"boardgame-id", Item.Id}
        });
    }

    /// <summary>
    /// Only HasParameterValue's result decides the branch. Returning true tells OnNavigatedTo to
    /// skip loading.
    /// </summary>
    private async Task<bool> CheckForBackFromAlsoLike(INavigationParameters parameters)
    {
        bool backFromAlsoLike;
        if (HasParameterValue(parameters, "back-from-also-like", out backFromAlsoLike))
        {
            await ActionAlsoLiked();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Missing cloudid, name or year are forwarded as empty strings to the new detail page.
    /// </summary>
    private async Task<bool> CheckForAlsoLike(INavigationParameters parameters)
    {
        bool fromAlsoLike;
        if (HasParameterValue(parameters, "open-detail-for-also-like", out fromAlsoLike))
        {
            await NavigateToAsync(Pages.BoardGame, new NavigationParameters
            {
                {"opened-as-also-like", true},
                {"cloudid", GetParameterValue<string>(parameters, "cloudid", "")},
                {"name", GetParameterValue<string>(parameters, "name", "")},
                {"year", GetParameterValue<string>(parameters, "year", "")}
            });
            return true;
        }

        return false;
    }

    /// <summary>
    /// The first callback deletes the shown game by its Id with BoardGameDeletedEvent as the event
    /// type. The second goes up one level with "../" so the deleted game's screen is left.
    /// </summary>
    private async Task<bool> CheckForItemDeleted(INavigationParameters parameters)
    {
        return await CheckForItemDeleted(parameters, async () =>
        {
            await DataRepository.DeleteByIdAsync<BoardGame, BoardGameDeletedEvent>(Item.Id);
        }, async () => { await NavigationService.NavigateAsync("../"); });
    }

    private async Task ToggleFavorite()
    {
        TrackEvent("BoardgameDetail.ToggleFavorite", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});

        // The flag is flipped on the shown item before the database work, so the screen updates at
        // once.
        Item.IsFavorite = !Item.IsFavorite; // instant screen feedback;
        // The stored entity is fetched and only its IsFavorite is changed, so the upsert writes
        // the entity's own values instead of the detail model.
        var item = await DataRepository.GetByIdAsync<BoardGame>(Item.Id, true, false);
        item.IsFavorite = Item.IsFavorite;
        await DataRepository.UpsertAsync<BoardGame, BoardGameSavedEvent>(item, false, false);
    }

    /// <summary>
    /// Blocked while loading, because Item may still be a name-only placeholder or null.
    /// </summary>
    private async Task Add(bool editAfterAdd)
    {
        if (IsLoading)
        {
            ShowError("Data isn't showing. Please try again.");
            return;
        }

        var collection = await this.UserSelectCollection(DataRepository);
        // A null collection means the user cancelled the selection, so nothing is saved.
        if (collection == null) return;

        // The cloud-backed detail model is turned into a storable BoardGame, and the chosen
        // collection is set on it before saving.
        var boardgame = await Item.ConvertCloudObjectsToBoardGame(DataRepository);
        boardgame.CollectionId = collection.Id;

        var result = await DataRepository.UpsertAsync<BoardGame, BoardGameSavedEvent>(boardgame);
        if (result.IsSucces)
        {
            ShowToast(string.Format(Resources.Strings.AppResources.ItemAddedToCollection, Item.Name));

            // The "../" prefix goes up one level before opening the edit page, the same relative
            // form CheckForItemDeleted uses to leave the screen.
            if (editAfterAdd) await NavigateToAsync("../" + Pages.BoardGameEdit, new NavigationParameters { { "id", boardgame.Id }, { "name", boardgame.Name }, { "year", boardgame.PublishedYear.ToString() } });
            else await Close();
        }
        else
        {
            // On failure the screen stays open and shows the repository's error message in the
            // localized text.
            await ShowInfoPopupAsync("Unexpected Error",
                string.Format(Resources.Strings.AppResources.ItemFailedToAddToCollection, Item.Name,
                    result.ErrorMessage));
        }
    }

    private async Task Edit()
    {
        if (Item is null) return;

        TrackEvent("BoardgameDetail.EditBoardGameData", new Dictionary<string, string>{{"cloud-id", Item?.CloudId}, {"name", Item?.Name}});

        // Year is trimmed before being sent, and a null Year stays null through the ?. operator.
        var navigationParameters = new NavigationParameters
        {
            { "id", Item.Id },
            { "name", Item.Name },
            { "year", Item.Year?.Trim() }
        };

        await NavigateToAsync(Pages.BoardGameEdit, navigationParameters);
    }

}
