/*
 * Drives a board game search-and-discover screen that lists results from the BoardGameGeek cloud
 * service in one of four views: free-text or filtered search, best, hot (popular) and top played.
 * Commands and navigation parameters (filter popup output, scanned barcodes, history picks) update
 * the shared SearchOptions and its page number. GetItems then dispatches on whichever view flag is
 * set, and ResolveBackground tints each result with the color of a user collection that already
 * holds the game. That collection lookup is cached in BoardGamesInCollections and dropped whenever
 * database, sync, save or delete events arrive. SearchOptions is created in OnNavigatedTo, and
 * several commands dereference it, so they rely on that navigation having happened first.
 */
using Controls.UserDialogs.Maui;

using Mopups.Services;

using Dradavex.MyBoardGameCollection.CloudService;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek;
using Dradavex.MyBoardGameCollection.CloudService.Objects;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Data.Objects;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Interfaces;
using Dradavex.MyBoardGameCollection.Maui.Extensions;
using Dradavex.MyBoardGameCollection.Mappers;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Models.Extended;
using Dradavex.MyBoardGameCollection.Objects;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGamesSearch;

using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Dradavex.MyBoardGameCollection.ViewModels
{
    public class BoardGameSearchViewModel : ListViewModel<BoardGameForSearch>, ITitle
    {
        #region Overrides

        /// <summary>
        /// Cloud client behind the remote calls here: text search, the best, hot and top-played
        /// lists, and the detail fetch used when adding a game to a collection from the hold menu.
        /// </summary>
        readonly BoardGameGeekCloudService _cloudService;

        PopupNavigation PopupNavigation { get; }

        /// <summary>
        /// Cached list of games that sit in user collections, each with its collection color. Null
        /// means ResolveBackground reloads it from the repository on its next call, and each event
        /// handler below sets it to null so colors follow the latest saved data.
        /// </summary>
        List<BoardGameBasicWithCollectionColor> BoardGamesInCollections
        {
            get;
            set;
        }

        public Action<string> OnTitleUpdated { get; set; }

        public string Title => AppResources.SearchAndDiscover;

        /// <summary>
        /// Besides storing the flag, the setter raises ShowNoResults, because that computed
        /// property reads this value and has no notification of its own.
        /// </summary>
        public bool ShowHelpText
        {
            get { return GetValue<bool>(); }
            set
            {
                SetValue<bool>(value);

                RaisePropertyChanged("ShowNoResults");
            }
        }

        /// <summary>
        /// Overridden only to add the ShowNoResults notification. GetItems sets this back to false
        /// in its finally block after each load attempt that enters its try.
        /// </summary>
        public override bool IsRefreshing
        {
            get { return GetValue<bool>(); }
            set
            {
                SetValue<bool>(value);

                RaisePropertyChanged("ShowNoResults");
            }
        }

        /// <summary>
        /// Reports false rather than throwing while SearchOptions is still null, which is the case
        /// until OnNavigatedTo first runs; HasSearch below follows the same rule.
        /// </summary>
        public bool HasAdvancedSearch
        {
            get { return SearchOptions?.HasAdvancedSearch ?? false; }
        }

        public bool HasSearch
        {
            get { return SearchOptions?.HasSearch ?? false; }
        }

        /// <summary>
        /// Builds a text summary of the advanced filters only. It returns null when there are no
        /// options or no advanced filter; otherwise it converts the options to a HistoryItem,
        /// blanks that entity's Query and uses its ToString, so the typed search text does not
        /// appear in the summary.
        /// </summary>
        public string AdvancedFilterAsString
        {
            get
            {
                if (SearchOptions == null)
                {
                    return null;
                }

                if (!SearchOptions.HasAdvancedSearch)
                {
                    return null;
                }

                var entity = HistoryItem.ConvertFrom(SearchOptions);

                if (entity == null)
                {
                    return null;
                }

                entity.Query = null;

                return entity.ToString();
            }
        }

        /// <summary>
        /// Overridden to raise ShowNoResults, since the empty-state message depends on whether the
        /// list is null or empty.
        /// </summary>
        public override IList<BoardGameForSearch> Items
        {
            get { return GetValue<System.Collections.ObjectModel.ObservableCollection<BoardGameForSearch>>(); }
            set
            {
                SetValue(value);

                RaisePropertyChanged("ShowNoResults");
            }
        }

        /// <summary>
        /// Hidden while a load is running, or while the help text is showing in the search view;
        /// otherwise true when Items is null or empty. Example: search view, help text on, no items
        /// gives false, so the help and no-results messages do not show together there. Best view
        /// with zero items and no refresh gives true.
        /// </summary>
        public bool ShowNoResults
        {
            get
            {
                if (IsRefreshing || (ShowHelpText && IsSearchActive))
                {
                    return false;
                }

                return Items == null || Items.Count == 0;
            }
        }

        /// <summary>
        /// The setter writes the text into SearchOptions when options exist, then sets the help
        /// text to true when no list has been loaded yet or the new text is null or empty. Example:
        /// clearing the box to "" turns the help text on and drops Items to null, so old results
        /// disappear along with the query.
        /// </summary>
        public string SearchQuery
        {
            get { return SearchOptions?.Query; }
            set
            {
                if (SearchOptions != null)
                {
                    SearchOptions.Query = value;
                }

                ShowHelpText = Items == null || !string.IsNullOrEmpty(value) == false;

                if (ShowHelpText)
                {
                    Items = null;
                }

                RaisePropertyChanged("HasSearch");
                RaisePropertyChanged("SearchQuery");
            }
        }

        /// <summary>
        /// Shared filter state read by the loaders. Its Page value is the paging cursor that the
        /// Show methods and SearchCommand reset to 1 and that LoadMore increments.
        /// </summary>
        public SearchOptions SearchOptions
        {
            get { return GetValue<SearchOptions>(); }
            set { SetValue<SearchOptions>(value); }
        }

        /// <summary>
        /// One of four view flags; DeactivateAll clears them before a Show method sets one.
        /// GetItems checks them in the order search, best, popular, top played. Only this flag
        /// feeds ShowNoResults, hence the extra notification.
        /// </summary>
        public bool IsSearchActive
        {
            get { return GetValue<bool>(); }
            set
            {
                SetValue<bool>(value);

                RaisePropertyChanged("ShowNoResults");
            }
        }

        public bool IsPopularActive
        {
            get { return GetValue<bool>(); }
            set { SetValue<bool>(value); }
        }

        public bool IsBestActive
        {
            get { return GetValue<bool>(); }
            set { SetValue<bool>(value); }
        }

        public bool IsTopPlayedActive
        {
            get { return GetValue<bool>(); }
            set { SetValue<bool>(value); }
        }

        #endregion

        #region Commands

        public System.Windows.Input.ICommand ShowSearchCommand
        {
            get { return GetCommand(async () => await ShowSearch()); }
        }

        public System.Windows.Input.ICommand ShowPopularCommand
        {
            get { return GetCommand(ShowPopular); }
        }

        public System.Windows.Input.ICommand ShowBestCommand
        {
            get { return GetCommand(ShowBest); }
        }

        public System.Windows.Input.ICommand ShowTopPlayedCommand
        {
            get { return GetCommand(ShowTopPlayed); }
        }

        public System.Windows.Input.ICommand GoToBoardGameGeekCommand
        {
            get { return GetCommand(async () => await Helper.OpenBrowser("https://boardgamegeek.com/")); }
        }

        /// <summary>
        /// Ignores requests while the list is null or empty, so an end-of-list trigger on an empty
        /// view cannot advance the page.
        /// </summary>
        public System.Windows.Input.ICommand LoadMoreCommand
        {
            get { return GetCommand(async () =>
            {
                if (Items == null || Items.Count == 0)
                    return;

                await LoadMore();
            }); }
        }

        public System.Windows.Input.ICommand SyncFromBoardGameGeekCommand
        {
            get { return GetCommand(async () => await SyncFromBoardGameGeek()); }
        }

        public System.Windows.Input.ICommand ShowFilterCommand
        {
            get
            {
                return GetCommand(async () =>
                {
                    TrackEvent("BoardgameSearch.ShowFilter", new Dictionary<string, string>
                    {
                    });

                    // Serializes the current options into a navigation parameter under the same
                    // key that CheckForSearchOptionsUpdated later reads back and deserializes, so
                    // the popup receives a string copy rather than this instance.
                    await NavigateToAsync(Popup.SearchFilter, new NavigationParameters
                        {
                            {
                                PopupParams.SearchFilter.Options,
                                Helper.ToString(SearchOptions)
                            }
                        });
                });
            }
        }

        /// <summary>
        /// Order matters here. Assigning SearchQuery null goes through its setter, which clears the
        /// query inside SearchOptions, and ClearAllButQuery then resets the remaining filters, so
        /// together every criterion ends up empty. The trailing notifications cover the properties
        /// that depend on those filters.
        /// </summary>
        public System.Windows.Input.ICommand ClearSearchCommand
        {
            get
            {
                return GetCommand(() =>
                {
                    Items = null;

                    ShowHelpText = true;
                    SearchQuery = null;
                    SearchOptions.ClearAllButQuery();

                    RaisePropertyChanged("SearchOptions");
                    RaisePropertyChanged("AdvancedFilterAsString");
                    RaisePropertyChanged("HasAdvancedSearch");
                    RaisePropertyChanged("HasSearch");
                });
            }
        }

        public System.Windows.Input.ICommand SearchCommand
        {
            get
            {
                return GetCommand(async () =>
                {
                    // In the search view this resets to page 1 and records whether advanced
                    // filters are in play, because GetSearchOptionsAsCloud chooses between the
                    // simple and the advanced request from IsAdvancedSearch. With criteria, it
                    // pushes the options onto the search history and raises IsRefreshing. Without
                    // criteria, it clears the list and shows the help text. In any other view it
                    // forces a Refresh of that view instead.
                    if (IsSearchActive)
                    {
                        SearchOptions.Page = 1;
                        SearchOptions.IsAdvancedSearch = SearchOptions.HasAdvancedSearch;

                        if (SearchOptions.HasSearch)
                        {
                            IsRefreshing = true;

                            SearchHistory.Push(SearchOptions);
                        }
                        else
                        {
                            Items = null;
                            ShowHelpText = true;
                        }

                        // The history list and icon are refreshed in both branches, so a newly
                        // pushed entry appears at once.
                        RefreshHistoryItems();

                        RaisePropertyChanged("ShowHistoryIcon");
                        RaisePropertyChanged("AdvancedFilterAsString");
                        RaisePropertyChanged("HasAdvancedSearch");
                        RaisePropertyChanged("HasSearch");
                    }
                    else
                    {
                        await Refresh(force: true).ConfigureAwait(false);
                    }
                });
            }
        }

        public HistoryItem SelectedHistoryItem
        {
            get { return GetValue<HistoryItem>(); }
            set { SetValue(value); }
        }

        public System.Windows.Input.ICommand HistoryItemSelectedCommand
        {
            get
            {
                return GetCommand<object>(o =>
                {
                    OnHistoryItemSelected(o as HistoryItem);
                });
            }
        }

        /// <summary>
        /// Falls back to SelectedHistoryItem when the command parameter is not a HistoryItem.
        /// Loading the entry overwrites SearchOptions in place, so the notifications below are what
        /// make the query box and filter summary show the restored values before IsRefreshing is
        /// raised.
        /// </summary>
        void OnHistoryItemSelected(HistoryItem historyItem)
        {
            if (historyItem == null)
            {
                historyItem = SelectedHistoryItem;
            }

            if (historyItem == null)
            {
                return;
            }

            historyItem.LoadInto(SearchOptions);

            RaisePropertyChanged("HasSearch");
            RaisePropertyChanged("HasAdvancedSearch");
            RaisePropertyChanged("SearchQuery");
            RaisePropertyChanged("AdvancedFilterAsString");

            IsRefreshing = true;

            // Clearing the selection is posted to the main thread, to run after this handler has
            // returned.
            Device.BeginInvokeOnMainThread(() =>
            {
                SelectedHistoryItem = null;
            });
        }

        /// <summary>
        /// Computed from SearchHistory on each read and has no setter, so SearchCommand raises its
        /// change after pushing an entry.
        /// </summary>
        public bool ShowHistoryIcon
        {
            get { return SearchHistory.HasHistoryItems(); }
        }

        public List<HistoryItem> HistoryItems
        {
            get { return GetValue<List<HistoryItem>>(); }
            set { SetValue(value); }
        }

        public System.Windows.Input.ICommand HistoryCommand
        {
            get
            {
                return GetCommand(async () =>
                {
                    var historyItems = SearchHistory.GetHistoryItems();
                    // The popup returns the chosen text, which is mapped back to an entry by
                    // position with IndexOf. When two entries render the same text the first one
                    // wins, and an answer not in the list gives -1, so nothing is loaded.
                    var mappedItems = historyItems.Select(x => x.ToString()).ToArray();

                    var title = "Search";
                    var searchedItem = await ShowSingleSelectPopup(title, mappedItems);
                    var index = mappedItems.ToList().IndexOf(searchedItem);

                    if (index >= 0 && index < historyItems.Count)
                    {
                        historyItems[index].LoadInto(SearchOptions);

                        RaisePropertyChanged("HasSearch");
                        RaisePropertyChanged("HasAdvancedSearch");
                        RaisePropertyChanged("SearchQuery");
                        RaisePropertyChanged("AdvancedFilterAsString");

                        IsRefreshing = true;
                    }
                });
            }
        }

        public System.Windows.Input.ICommand BarcodeCommand
        {
            get
            {
                return GetCommand(async () =>
                {
                    // Stops with an alert when offline and stops silently when camera permission
                    // is not granted, so the scan popup only opens when both checks pass.
                    // CheckForBarcodeScanned reads a "barcode" navigation parameter when this page
                    // is navigated to.
                    if (!Helper.HasInternet())
                    {
                        await UserDialogs.AlertAsync(new AlertConfig { Message = AppResources.NoInternet, OkText = AppResources.Ok.ToUpperInvariant() });
                        return;
                    }

                    TrackEvent("BoardgameSearch.BarcodeScanning", new Dictionary<string, string>
                    {
                    });

                    if (!await this.CheckPermissionAsync<Permissions.Camera>())
                    {
                        return;
                    }

                    await NavigateToAsync(Popup.BarcodeScan, null);
                });
            }
        }

        public System.Windows.Input.ICommand ItemHoldCommand
        {
            get
            {
                return GetCommand(async (BoardGameForSearch item) =>
                {
                    await OnItemHold(item);
                });
            }
        }

        public System.Windows.Input.ICommand HighlightedGameSelectedCommand
        {
            get
            {
                // The command parameter is cast directly, so it must be a HighlightedGame; any
                // other type throws when the command runs.
                return GetCommand(
                  async (object o) =>
                  {
                      await OnHighlightedGameSelected((MyBoardGameCollection.Controls.Objects.HighlightedObjects.HighlightedGame)o);
                  });
            }
        }

        public System.Action ForceLayoutUpdate
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Starts in the search view with the help text showing. SearchOptions is not created here
        /// but in OnNavigatedTo.
        /// </summary>
        public BoardGameSearchViewModel(INavigationService navigationService, DataRepository dataRepository, IEventAggregator eventAggregator, IUserDialogs userDialogs, BoardGameGeekCloudService cloudService, PopupNavigation popupNavigation)
            : base(navigationService, dataRepository, eventAggregator, userDialogs)

        {
            PopupNavigation = popupNavigation;
            _cloudService = cloudService;

            IsSearchActive = true;
            ShowHelpText = true;
        }

        #region Event Handlers

        /// <summary>
        /// Subscribes to the six events that can change which games sit in collections.
        /// DisposeViewModel unsubscribes the same handlers with the same type arguments, so the two
        /// lists must stay in step.
        /// </summary>
        protected override void InitializeViewModel()
        {
            SubscribeEvent<DatabaseRefreshEvent>(OnDatabaseRefresh);
            SubscribeEvent<SyncBoardGameChangesEvent>(OnSyncBoardGameChanges);
            SubscribeEvent<SyncCollectionChangesEvent>(OnSyncCollectionChanges);
            SubscribeEvent<CollectionSavedEvent, Models.User.Collection>(OnCollectionSaved);
            SubscribeEvent<BoardGameSavedEvent, BoardGame>(OnBoardGameSaved);
            SubscribeEvent<BoardGameDeletedEvent, string>(OnBoardGameDeleted);
        }

        protected override void DisposeViewModel()
        {
            UnsubscribeEvent<DatabaseRefreshEvent>(OnDatabaseRefresh);
            UnsubscribeEvent<SyncBoardGameChangesEvent>(OnSyncBoardGameChanges);
            UnsubscribeEvent<SyncCollectionChangesEvent>(OnSyncCollectionChanges);
            UnsubscribeEvent<CollectionSavedEvent, Models.User.Collection>(OnCollectionSaved);
            UnsubscribeEvent<BoardGameSavedEvent, BoardGame>(OnBoardGameSaved);
            UnsubscribeEvent<BoardGameDeletedEvent, string>(OnBoardGameDeleted);
        }

        /// <summary>
        /// Drops the color cache and reloads the current view without forcing, so list colors are
        /// recomputed from the saved collections.
        /// </summary>
        private void OnCollectionSaved(Models.User.Collection x)
        {
            BoardGamesInCollections = null;
            Refresh(false).ConfigureAwait(false);
        }

        /// <summary>
        /// Instead of reloading, this recolors just the matching visible row. It finds the first
        /// item with the same CloudId and, when the saved game names a collection that the
        /// repository returns, copies that collection's color onto it. A game saved with no
        /// collection id leaves the row as it was.
        /// </summary>
        private async void OnBoardGameSaved(BoardGame x)
        {
            BoardGamesInCollections = null;

            var item = Items?.FirstOrDefault(bg => bg.CloudId == x.CloudId);

            if (item != null && !string.IsNullOrEmpty(x.CollectionId))
            {
                var collection = await DataRepository.GetByIdAsync<Models.User.Collection>(x.CollectionId, false, false);

                if (collection != null)
                {
                    item.Background = collection.Color;
                }
            }
        }

        /// <summary>
        /// Drops the cache and reruns SearchCommand. In the search view that records the current
        /// options in history again and raises IsRefreshing; in the other views it forces a
        /// refresh. OnDatabaseRefresh below does the same.
        /// </summary>
        private void OnBoardGameDeleted(string boardgameId)
        {
            BoardGamesInCollections = null;
            SearchCommand?.Execute(null);
        }

        private void OnDatabaseRefresh()
        {
            BoardGamesInCollections = null;
            SearchCommand?.Execute(null);
        }

        /// <summary>
        /// Sync events only invalidate the cache, so colors update on the next load rather than at
        /// once; OnSyncCollectionChanges below behaves the same.
        /// </summary>
        private void OnSyncBoardGameChanges()
        {
            BoardGamesInCollections = null;
        }

        private void OnSyncCollectionChanges()
        {
            BoardGamesInCollections = null;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The steps run in order: a scanned barcode, then options returned by the filter popup
            // (which already run a search and end the method), then creating SearchOptions on the
            // first visit, the periodic enjoyment prompt and the history list.
            base.OnNavigatedTo(parameters);

            if (CheckForBarcodeScanned(parameters))
            {
                return;
            }

            if (CheckForSearchOptionsUpdated(parameters))
            {
                return;
            }

            if (SearchOptions == null)
            {
                SearchOptions = new SearchOptions();
            }

            var launchCount = AppSettings.LaunchCount;

            // Asks once per multiple of 20 launches, e.g. counts 20, 40 and 60, and stops for good
            // once the user has rated or sent feedback. A count of 0 is excluded because 0 % 20 is
            // also 0.
            if (launchCount > 0 && launchCount % 20 == 0 && !AppSettings.HasRatedOrFeedback)
            {
                AskEnjoyingApp();
            }

            RefreshHistoryItems();
        }

        /// <summary>
        /// Does nothing without parameters or without a non-empty "barcode" value. Otherwise it
        /// posts the work to the main thread: clear the search, translate the barcode to a title,
        /// clean it up and use it as the query. If that yields nothing, the user is asked to type
        /// the title, and a typed title is passed with the barcode to BarcodeHelper.PostNewBarcode.
        /// IsRefreshing is raised at the end whatever the query turned out to be.
        /// </summary>
        private bool CheckForBarcodeScanned(INavigationParameters parameters)
        {
            if (parameters == null || parameters.Count == 0)
            {
                return false;
            }

            if (HasParameterValue(parameters, "barcode", out string barcode) && !string.IsNullOrEmpty(barcode))
            {
                // When the code gets here, the viewmodel may be for a screen still in the background...
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    ClearSearchCommand?.Execute(null);

                    ShowHelpText = false;

                    var translation = await BarcodeHelper.TranslateBarcode(barcode);

                    SearchQuery = BarcodeHelper.CleanUp(translation);

                    if (string.IsNullOrEmpty(SearchQuery))
                    {
                        var searchValue = await UserDialogs.PromptAsync(new PromptConfig
                        {
                            CancelText = AppResources.Cancel,
                            OkText = AppResources.Ok,
                            Message = AppResources.BarcodeNotFoundPleaseEnterBoardGameTitle
                        });

                        if (!string.IsNullOrEmpty(searchValue.Text))
                        {
                            BarcodeHelper.PostNewBarcode(barcode, searchValue.Text);

                            SearchQuery = searchValue.Text;
                        }
                        else
                        {
                            SearchQuery = null;
                        }
                    }

                    IsRefreshing = true;
                });
            }

            return false;
        }

        /// <summary>
        /// Replaces SearchOptions with the object deserialized from the string written by
        /// ShowFilterCommand, then runs SearchCommand. Returning true makes OnNavigatedTo skip the
        /// rest of its steps.
        /// </summary>
        private bool CheckForSearchOptionsUpdated(INavigationParameters parameters)
        {
            if (parameters == null)
            {
                return false;
            }

            if (parameters.ContainsKey(PopupParams.SearchFilter.Options))
            {
                SearchOptions = Helper.ToObject<SearchOptions>(parameters.GetValue<string>(PopupParams.SearchFilter.Options));

                RaisePropertyChanged("AdvancedFilterAsString");

                SearchCommand?.Execute(null);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Clearing to null first means the second assignment is always a change from null, even if
        /// the history hands back an equal list.
        /// </summary>
        private void RefreshHistoryItems()
        {
            HistoryItems = null;
            HistoryItems = SearchHistory.GetHistoryItems();
        }

        /// <summary>
        /// Records the launch count, then increments it before the dialog opens, so the modulo
        /// check in OnNavigatedTo no longer matches on later visits at this count. Yes leads to
        /// AskForRating; No leads to AskToEmail.
        /// </summary>
        private void AskEnjoyingApp()
        {
            TrackEvent("BoardgameSearch.AskEnjoyingApp", new Dictionary<string, string>
            {
                { "LaunchCount", AppSettings.LaunchCount.ToString() }
            });

            AppSettings.LaunchCount++;

            UserDialogs.Confirm(new ConfirmConfig
            {
                Message = AppResources.AreYouEnjoyingTheApp,
                CancelText = AppResources.No,
                OkText = AppResources.Yes,
                Action = (bool isYes) =>
                {
                    if (isYes)
                    {
                        AskForRating();

                        return;
                    }

                    AskToEmail();
                }
            });
        }

        /// <summary>
        /// Only the Yes branch sets HasRatedOrFeedback, which ends future prompts. Answering No
        /// leaves the flag unset, so the prompt returns at the next multiple of 20.
        /// </summary>
        private void AskToEmail()
        {
            TrackEvent("BoardgameSearch.AskEnjoyingApp.AskToEmail", new Dictionary<string, string>
            {
                { "LaunchCount", AppSettings.LaunchCount.ToString() }
            });

            UserDialogs.Confirm(new ConfirmConfig
            {
                Message = AppResources.WantToLetUsKnowWhy,
                CancelText = AppResources.No,
                OkText = AppResources.Yes,
                Action = async (bool isYes) =>
                {
                    if (isYes)
                    {
                        TrackEvent("BoardgameSearch.AskEnjoyingApp.AskToEmail.Yes", new Dictionary<string, string>
                        {
                            { "LaunchCount", AppSettings.LaunchCount.ToString() }
                        });

                        AppSettings.HasRatedOrFeedback = true;

                        await Helper.SendEmail("feedback@boardgames.example", "My Board Game Collection feedback");

                        return;
                    }

                    TrackEvent("BoardgameSearch.AskEnjoyingApp.AskToEmail.No", new Dictionary<string, string>
                    {
                        { "LaunchCount", AppSettings.LaunchCount.ToString() }
                    });
                }
            });
        }

        /// <summary>
        /// Same pattern as AskToEmail: Yes sets HasRatedOrFeedback and calls Helper.OpenRatingUrl,
        /// while No only records the answer.
        /// </summary>
        private void AskForRating()
        {
            TrackEvent("BoardgameSearch.AskEnjoyingApp.AskForRating", new Dictionary<string, string>
            {
                { "LaunchCount", AppSettings.LaunchCount.ToString() }
            });

            UserDialogs.Confirm(new ConfirmConfig
            {
                Message = AppResources.WantToLeaveRating,
                CancelText = AppResources.No,
                OkText = AppResources.Yes,
                Action = (bool isYes) =>
                {
                    if (isYes)
                    {
                        TrackEvent("BoardgameSearch.AskEnjoyingApp.AskForRating.Yes", new Dictionary<string, string>
                        {
                            { "LaunchCount", AppSettings.LaunchCount.ToString() }
                        });

                        AppSettings.HasRatedOrFeedback = true;

                        Helper.OpenRatingUrl();

                        return;
                    }

                    TrackEvent("BoardgameSearch.AskEnjoyingApp.AskForRating.No", new Dictionary<string, string>
                    {
                        { "LaunchCount", AppSettings.LaunchCount.ToString() }
                    });
                }
            });
        }

        async Task SyncFromBoardGameGeek()
        {
            // Asks for the BoardGameGeek username, prefilled from settings, and stops on cancel or
            // empty input. A changed name is saved for next time.
            var promptResult = await UserDialogs.PromptAsync(new PromptConfig
            {
                Message = AppResources.BoardGameGeekUsername,
                Text = AppSettings.BoardGameGeekUsername,
                Placeholder = AppResources.Username,
                OkText = AppResources.SyncFromBGG
            });

            var username = promptResult?.Text;

            if (!promptResult.Ok || string.IsNullOrEmpty(username))
            {
                return;
            }

            if (!string.Equals(username, AppSettings.BoardGameGeekUsername))
            {
                AppSettings.BoardGameGeekUsername = username;
            }

            TrackEvent("BoardgameSearch.SyncFromBoardGameGeek", new Dictionary<string, string>
            {
                { "username", username }
            });

            var progressDialog = UserDialogs.Loading("Hello");

            progressDialog.Update("BoardGameGeek");
            progressDialog.Show();

            // The import may call this from a background thread, so each status message is posted
            // to the main thread before it touches the dialog.
            Action<string> updateStatus = (s) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    progressDialog.Update(s);
                });
            };

            // The import runs on a thread-pool thread, so this method returns as soon as the work
            // is queued. Exceptions are reported and logged rather than rethrown, and the loading
            // dialog is hidden on the main thread in finally whether the import succeeded or
            // threw.
            ThreadPool.QueueUserWorkItem(
                     async state =>
                     {
                         try
                         {
                             await ImportHelper.SyncFromBoardGameGeek(username, DataRepository, EventAggregator, updateStatus);
                         }
                         catch (Exception ex)
                         {
                             AnalyticsHelper.SendCrash(ex);

                             Log($"ERROR - {ex}");
                         }
                         finally
                         {
                             Device.BeginInvokeOnMainThread(() =>
                             {
                                 progressDialog.Hide();
                             });
                         }
                     });
        }

        protected override async Task OnItemSelected(BoardGameForSearch item)
        {
            // Falls back to SelectedItem when called without an item. It navigates to the game
            // page with the item's cloud id, name and year, then clears the selection on the main
            // thread.
            if (item == null)
            {
                item = SelectedItem;
            }

            if (item == null)
            {
                return;
            }

            Helper.StartStopwatch();

            var parameters = new NavigationParameters
            { { "cloudid", item.CloudId },
              { "name", item.Name },
              { "year", item.Year }
            };

            await NavigateToAsync(Pages.BoardGame, parameters);

            Device.BeginInvokeOnMainThread(() =>
            {
                SelectedItem = null;
            });
        }

        async Task OnItemHold(BoardGameForSearch searchItem)
        {
            TrackEvent("BoardgameSearch.OnItemHold", new Dictionary<string, string>
            {
                { "cloud-id", searchItem.CloudId },
                { "name", searchItem.Name }
            });

            // Builds a bottom action sheet with one option per collection, sorted by name; with no
            // collections the sheet has no options. The cloud detail fetch happens only after an
            // option is picked, not when the sheet opens.
            var config = new ActionSheetConfig()
            {
                UseBottomSheet = true,
                Options = new List<ActionSheetOption>(),
                Title = AppResources.Add_To
            };

            var collections = await DataRepository.GetAsync<Models.User.Collection>(orderBy: x => x.Name);

            foreach (var collection in collections)
            {
                config.Options.Add(new ActionSheetOption(collection.Name, async () =>
                {
                    // Picking a collection fetches the game's full detail, converts it to a
                    // BoardGame, assigns the collection and upserts it. It then shows a toast with
                    // a duration argument of 4, or an error popup that carries the repository's
                    // message.
                    var boardGameDetailCloudObject = await _cloudService.GetDetailAsBoardGameForDetailAsync(DataRepository, searchItem.CloudId);

                    var boardgame = await boardGameDetailCloudObject.ConvertCloudObjectsToBoardGame(DataRepository);

                    boardgame.CollectionId = collection.Id;

                    var response = await DataRepository.UpsertAsync<BoardGame, BoardGameSavedEvent>(boardgame);

                    if (response.IsSucces)
                    {
                        ShowToast(string.Format(AppResources.ItemAddedToCollection, boardgame.Name), 4);
                    }
                    else
                    {
                        await ShowInfoPopupAsync("Unexpected Error", string.Format(AppResources.ItemFailedToAddToCollection, boardgame.Name, response.ErrorMessage));
                    }
                }));
            }

            UserDialogs.ActionSheet(config);
        }

        async Task OnHighlightedGameSelected(MyBoardGameCollection.Controls.Objects.HighlightedObjects.HighlightedGame highlightedGame)
        {
            TrackEvent("BoardgameSearch.Highlighted", new Dictionary<string, string>
            {
                { "cloud-id", highlightedGame.BoardGameGeekId },
                { "language-code", highlightedGame.LanguageTwoLetterCode },
                { "name", highlightedGame.Title },
                { "system-language-code", Helper.GetSystemLanguageTwoLetterCode() }
            });

            // A highlighted game with a Url opens in the browser. Otherwise it goes to the game
            // page as if picked from the results, using its BoardGameGeek id and title. The
            // ActionUrl call afterwards runs in both cases.
            if (!string.IsNullOrEmpty(highlightedGame.Url))
            {
                await Helper.OpenBrowser(highlightedGame.Url);
            }
            else
            {
                await OnItemSelected(new BoardGameForSearch
                {
                    CloudId = highlightedGame.BoardGameGeekId,
                    Name = highlightedGame.Title
                });
            }

            await Helper.CallUrl(highlightedGame.ActionUrl, highlightedGame.ActionType);
        }

        #endregion

        #region ViewTypes

        /// <summary>
        /// Unlike the other Show methods, this awaits a forced Refresh directly. Afterwards it
        /// turns the help text back on when nothing came back, for example when no query is set and
        /// SearchItems returns null.
        /// </summary>
        async Task ShowSearch()
        {
            DeactivateAll();

            IsSearchActive = true;
            SearchOptions.Page = 1;

            await Refresh(force: true);

            if (Items == null || Items.Count == 0)
            {
                ShowHelpText = true;
            }
        }

        /// <summary>
        /// Switches to the hot list and resets paging. Like ShowBest and ShowTopPlayed, it raises
        /// IsRefreshing rather than calling Refresh itself.
        /// </summary>
        void ShowPopular()
        {
            DeactivateAll();

            IsPopularActive = true;
            SearchOptions.Page = 1;

            IsRefreshing = true;
        }

        void ShowBest()
        {
            DeactivateAll();

            IsBestActive = true;
            SearchOptions.Page = 1;

            IsRefreshing = true;
        }

        void ShowTopPlayed()
        {
            DeactivateAll();

            IsTopPlayedActive = true;
            SearchOptions.Page = 1;

            IsRefreshing = true;
        }

        /// <summary>
        /// Each flag is written only when it is set, so flags that are already false raise no
        /// change notifications. The IsSearchActive setter would otherwise raise ShowNoResults on
        /// every call.
        /// </summary>
        void DeactivateAll()
        {
            if (IsSearchActive)
            {
                IsSearchActive = false;
            }

            if (IsPopularActive)
            {
                IsPopularActive = false;
            }

            if (IsBestActive)
            {
                IsBestActive = false;
            }

            if (IsTopPlayedActive)
            {
                IsTopPlayedActive = false;
            }
        }
        #endregion

        /// <summary>
        /// Reports false while a page after the first is being loaded in the search, best or
        /// top-played views, and otherwise defers to the base class. The hot list does not page, so
        /// it always gets the base answer.
        /// </summary>
        protected override bool ReplaceItems()
        {
            if (IsSearchActive || IsBestActive || IsTopPlayedActive)
            {
                if (SearchOptions.Page > 1)
                {
                    return false;
                }
            }

            return base.ReplaceItems();
        }

        /// <summary>
        /// The hot list has no paging, and an empty list has nothing to extend. Otherwise the page
        /// number goes up by one before a non-forced Refresh, e.g. page 1 becomes 2, and the
        /// loaders read the new Page value.
        /// </summary>
        async Task LoadMore()
        {
            if (IsPopularActive)
            {
                return;
            }

            if (!(Items?.Count > 0))
            {
                return;
            }

            SearchOptions.Page++;

            await Refresh(force: false);
        }

        protected override async Task<IEnumerable<BoardGameForSearch>> GetItems()
        {
            // Offline, this shows an alert and yields null. Otherwise it hides the help text and
            // runs the loader for the first active flag, in the order search, best, popular, top
            // played. Any exception is reported as a crash and yields null, and the finally block
            // clears IsRefreshing on each path through the try, including when no flag is set.
            if (!Helper.HasInternet())
            {
                await UserDialogs.AlertAsync(new AlertConfig { Message = AppResources.NoInternet, OkText = AppResources.Ok.ToUpperInvariant() });
                return null;
            }

            ShowHelpText = false;

            try
            {
                if (IsSearchActive)
                {
                    return await SearchItems();
                }

                if (IsBestActive)
                {
                    return await BestItems();
                }

                if (IsPopularActive)
                {
                    return await PopularItems();
                }

                if (IsTopPlayedActive)
                {
                    return await TopPlayedItems();
                }
            }
            catch (Exception e)
            {
                AnalyticsHelper.SendCrash(e);
                return null;
            }
            finally
            {
                IsRefreshing = false;
            }

            return null;
        }

        async Task<IEnumerable<BoardGameForSearch>> SearchItems()
        {
            // With no criteria, this shows the help text and returns null. Page 1 clears the list
            // and queries the cloud; any later page returns the current Items without a cloud
            // call. Example: LoadMore in the search view moves Page to 2, and this hands back the
            // same list.
            if (!SearchOptions.HasSearch)
            {
                ShowHelpText = true;
                return null;
            }

            if (SearchOptions.Page <= 1)
            {
                Items = null;
            }

            if (SearchOptions.Page > 1)
            {
                return Items;
            }

            Helper.LogDebug("SearchItems");

            TrackEvent("BoardgameSearch.Query", new Dictionary<string, string>
            {
                { "search-text", SearchOptions.Query },
                { "is-advanced-search", SearchOptions.IsAdvancedSearch.ToString() },
                { "categories", SearchOptions.CategoriesAsString },
                { "types", SearchOptions.TypesAsString },
                { "mechanics", SearchOptions.MechanicsAsString },
                { "min-players", SearchOptions.MinPlayersAsString },
                { "max-players", SearchOptions.MaxPlayersAsString },
                { "min-weight", SearchOptions.MinWeightAsString },
                { "max-weight", SearchOptions.MaxWeightAsString },
                { "min-age", SearchOptions.MinAgeAsString },
                { "published-year", SearchOptions.PublishedYearAsString }
            });

            var response = await _cloudService.SearchAsync(GetSearchOptionsAsCloud());

            // On a failed response the user sees the service's error message, or an empty one when
            // it sent none, and the loader returns null.
            if (!response.IsSuccess)
            {
                await ShowInfoPopupAsync("Unexpected Error", response.ErrorMessage ?? "");

                return null;
            }

            // Result rows are mapped to BoardGameForSearch and colored by collection before being
            // returned.
            return await ResolveBackground(DataRepository,
                                     response.Results.MapToList<BoardGameToSearchFromSearchResultConverter, SearchResultItem, BoardGameForSearch>());
        }

        async Task<IEnumerable<BoardGameForSearch>> BestItems()
        {
            TrackEvent("BoardgameSearch.SearchBest", null);
            Helper.LogDebug("BestItems");

            // Requests the page held in SearchOptions, or page 1 when the options are null. Errors
            // follow the same popup-and-null path as SearchItems, and TopPlayedItems below repeats
            // this flow against the top-played list.
            var response = await _cloudService.GetBestAsync(SearchOptions?.Page ?? 1);

            if (!response.IsSuccess)
            {
                await ShowInfoPopupAsync("Unexpected Error", response.ErrorMessage ?? "");

                return null;
            }

            return await ResolveBackground(DataRepository,
                                     response.Items.MapToList<BoardGameToSearchFromBestResultConverter, BestResultItem, BoardGameForSearch>());
        }

        protected async Task<IEnumerable<BoardGameForSearch>> TopPlayedItems()
        {
            TrackEvent("BoardgameSearch.SearchTopPlayed", null);
            Helper.LogDebug("TopPlayedItems");

            var response = await _cloudService.GetTopPlayedAsync(SearchOptions?.Page ?? 1);

            if (!response.IsSuccess)
            {
                await ShowInfoPopupAsync("Unexpected Error", response.ErrorMessage ?? "");

                return null;
            }

            return await ResolveBackground(DataRepository,
                                     response.Items.MapToList<BoardGameToSearchFromTopPlayedResultConverter, TopPlayedResultItem, BoardGameForSearch>());
        }

        async Task<IEnumerable<BoardGameForSearch>> PopularItems()
        {
            // Clears the list first and asks for the hot list without any page number, which is
            // why LoadMore skips this view.
            Items = null;

            TrackEvent("BoardgameSearch.SearchHot", null);
            Helper.LogDebug("PopularItems");

            var response = await _cloudService.GetHotAsync();

            if (!response.IsSuccess)
            {
                await ShowInfoPopupAsync("Unexpected Error", response.ErrorMessage ?? "");

                return null;
            }

            return await ResolveBackground(DataRepository,
                                     response.Items.MapToList<BoardGameToSearchFromPopularResultConverter, HotResultItem, BoardGameForSearch>());
        }

        private async Task<List<T>> ResolveBackground<T>(DataRepository dataRepository, List<T> items) where T : BoardGameBase
        {
            // Looks up a color for each item and sets Background when one is found; items with no
            // match keep their background. Any exception is logged and an empty list is returned
            // instead of the items, so a failure here shows as no results. Timing goes to the
            // debug log in finally.
            var stopwatch = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                if (BoardGamesInCollections == null)
                {
                    // Loaded only while the cache is null, so later pages and views reuse one
                    // query until an event clears it.
                    BoardGamesInCollections = await dataRepository.GetBoardGamesWithCollectionColor();
                }

                Helper.LogDebug($"ResolveBackground, after db load: {stopwatch.ElapsedMilliseconds}ms.");

                // First looks for a collection game with the same cloud id, ignoring case. Failing
                // that, it matches by name, ignoring case, with the years agreeing or either year
                // unknown (0 or unparsable), but only when one side has no cloud id. Example: a
                // result "Catan" with id "13" matches an entry with id "13" at once, and matches
                // an entry "catan" with no id and year 0 by name. An entry "Catan" with id "99"
                // does not match.
                Func<string, string, string, string> getColor = (string cloudId, string name, string publishedYearAsString) =>
                {
                    string collectionColor = null;

                    if (!string.IsNullOrEmpty(cloudId))
                    {
                        collectionColor = BoardGamesInCollections.FirstOrDefault(x => string.Equals(x.CloudId, cloudId, StringComparison.OrdinalIgnoreCase))?.BackgroundColorAsHex;
                    }

                    if (collectionColor != null)
                    {
                        return collectionColor;
                    }

                    if (!int.TryParse(publishedYearAsString, out int publishedYear))
                    {
                        publishedYear = 0;
                    }

                    return BoardGamesInCollections.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase) &&
                                                                       (x.PublishedYear == 0 || publishedYear == 0 || x.PublishedYear == publishedYear) &&
                                                                       (string.IsNullOrEmpty(x.CloudId) || string.IsNullOrEmpty(cloudId)))?.BackgroundColorAsHex;
                };

                // Turns hex strings into colors for the items of this call.
                var colorCache = new Objects.ColorCache();

                items.ForEach(x =>
                {
                    var color = getColor(x.CloudId, x.Name, x.Year);

                    if (!string.IsNullOrEmpty(color))
                    {
                        x.Background = colorCache.GetColorFromHex(color);
                    }
                });

                return items;
            }
            catch (Exception ex)
            {
                Log(ex.ToString());

                return new List<T>();
            }
            finally
            {
                Helper.LogDebug($"ResolveBackground: {stopwatch.ElapsedMilliseconds}ms.");
            }
        }

        CloudSearchOptions GetSearchOptionsAsCloud()
        {
            // A plain search sends only the query and page. An advanced search parses each text
            // field, using 0 when the field is empty or not a number, then corrects the values.
            // The corrections are also written back into SearchOptions, so later reads of those
            // fields see the corrected text.
            if (!SearchOptions.IsAdvancedSearch)
            {
                return new CloudSearchOptions
                {
                    Query = SearchOptions.Query,
                    Page = SearchOptions.Page,
                    HasAdvancedSearch = false
                };
            }

            if (!int.TryParse(SearchOptions.MaxPlayersAsString, out int maxPlayers))
            {
                maxPlayers = 0;
            }

            if (!int.TryParse(SearchOptions.MinPlayersAsString, out int minPlayers))
            {
                minPlayers = 0;
            }

            if (!int.TryParse(SearchOptions.MinAgeAsString, out int minAge))
            {
                minAge = 0;
            }

            if (!int.TryParse(SearchOptions.PublishedYearAsString, out int publishedYear))
            {
                publishedYear = 0;
            }

            // Commas become dots and the text is saved back, so weights typed with a comma decimal
            // separator parse under the en-US culture below, e.g. "2,5" becomes "2.5".
            if (SearchOptions.MinWeightAsString?.IndexOf(",") >= 0)
            {
                SearchOptions.MinWeightAsString = SearchOptions.MinWeightAsString?.Replace(",", ".");
            }

            if (SearchOptions.MaxWeightAsString?.IndexOf(",") >= 0)
            {
                SearchOptions.MaxWeightAsString = SearchOptions.MaxWeightAsString?.Replace(",", ".");
            }

            if (!double.TryParse(SearchOptions.MinWeightAsString, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out double minWeight))
            {
                minWeight = 0;
            }

            if (!double.TryParse(SearchOptions.MaxWeightAsString, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out double maxWeight))
            {
                maxWeight = 0;
            }

            // Player counts are capped at 10, e.g. "12" becomes 10 and the stored text becomes
            // "10".
            if (maxPlayers > 10)
            {
                maxPlayers = 10;

                SearchOptions.MaxPlayersAsString = "10";
            }

            if (minPlayers > 10)
            {
                minPlayers = 10;

                SearchOptions.MinPlayersAsString = "10";
            }

            // A minimum above a set maximum is lowered to it, e.g. min 6 and max 4 become 4 and 4.
            // A maximum of 0 means unset, so then no adjustment is made.
            if (minPlayers > maxPlayers && maxPlayers > 0)
            {
                minPlayers = maxPlayers;

                SearchOptions.MinPlayersAsString = SearchOptions.MaxPlayersAsString;
            }

            // Playtime in minutes follows the same rule: only a positive maximum can pull the
            // minimum down.
            if (SearchOptions.MinPlaytime.Minutes > SearchOptions.MaxPlaytime.Minutes)
            {
                if (SearchOptions.MaxPlaytime.Minutes > 0)
                {
                    SearchOptions.MinPlaytime = SearchOptions.MaxPlaytime;
                }
            }

            // Weights follow the same rule, with the text rewritten in en-US form, e.g. min 3.5
            // and max 2.5 store "2.5" as the minimum.
            if (minWeight > maxWeight && maxWeight > 0)
            {
                minWeight = maxWeight;

                SearchOptions.MinWeightAsString = maxWeight.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-US"));
            }

            // A zero means no filter and is sent as null. Weights pass through an int cast, which
            // truncates them, e.g. 2.5 is sent as 2.
            return new CloudSearchOptions
            {
                SortBy = CloudSearchOptions.SortGamesBy.Default,
                Query = SearchOptions.Query,
                Mechanics = SearchOptions.Mechanics,
                Categories = SearchOptions.Categories,
                Types = SearchOptions.Types,
                MaxPlayers = (maxPlayers > 0) ? maxPlayers : null,
                MinPlayers = (minPlayers > 0) ? minPlayers : null,
                MaxPlaytime = (SearchOptions.MaxPlaytime.Minutes > 0) ? SearchOptions.MaxPlaytime.Minutes : null,
                MinPlaytime = (SearchOptions.MinPlaytime.Minutes > 0) ? SearchOptions.MinPlaytime.Minutes : null,
                PublishedYear = (publishedYear > 0) ? publishedYear : null,
                MinAge = (minAge > 0) ? minAge : null,
                MinWeight = (minWeight > 0) ? (int?)minWeight : null,
                MaxWeight = (maxWeight > 0) ? (int?)maxWeight : null,
                Page = SearchOptions.Page,
                HasAdvancedSearch = true
           };
        }
    }
}
