/*
 * Backs the edit screen for one board game. OnNavigatedTo either takes results coming back from
 * popups (image option, barcode, multi-select lists) or loads the supporting lists and then loads
 * a stored game by id or starts a new one. The selection properties resolve picked entries through
 * async helpers that write the chosen ids into Item. Link lists are written as soon as a
 * multi-select popup returns, while the rest is saved in SaveChangesAsync, either from Add for a
 * new game or from OnNavigatedFrom for a changed existing one. The PopupOpened, BarcodeNavigation
 * and ShouldSave flags stop a departure to a popup or scanner from counting as leaving the screen.
 */
namespace Dradavex.MyBoardGameCollection.ViewModels
{
    using System.Windows.Input;
    using Base;
    using BoardGameEditFull;
    using Data;
    using Events;
    using Extensions;
    using Helpers;
    using Maui.Extensions;
    using Mappers;
    using Microsoft.Maui.ApplicationModel;
    using Microsoft.Maui.Devices;
    using Microsoft.Maui.Graphics;
    using Models;
    using Models.Enumerations;
    using Models.System;
    using Models.User;
    using Newtonsoft.Json;
    using Objects;
    using Dradavex.MyBoardGameCollection.Maui.Navigation;
    using Views.Popups.SelectImage.Objects;
    using IImage = Dradavex.MyBoardGameCollection.Views.Popups.SelectImage.Objects.Image;
    using Language = Models.User.Language;

    public class BoardGameEditViewModel : ViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Set before the image option popup and its follow-up popups open; the next OnNavigatedTo
        /// clears it and handles the returned choice instead of reloading, and OnNavigatedFrom
        /// skips saving while it is set.
        /// </summary>
        private bool PopupOpened;
        /// <summary>
        /// Filled each time a multi-select popup opens and handed to the matching
        /// CheckFor...Updated method together with an id selector when the popup returns.
        /// </summary>
        private List<Tag> _tags;
        private List<Mechanic> _mechanics;
        private List<Category> _categories;
        private List<GameType> _types;
        /// <summary>
        /// Stored entity behind Item: taken from the loaded item's Source, or created on first save
        /// for a new game; SaveChangesAsync maps Item onto it, and the link callbacks publish it
        /// when it is not null.
        /// </summary>
        private BoardGame _boardgame;

        #endregion

        #region Private Properties

        private DataRepository DataRepository { get; }
        /// <summary>
        /// Set by SaveChangesAsync. While true, SelectedParentGame ignores every assignment, and
        /// the other selection setters accept only a value whose Id differs from the id already on
        /// Item.
        /// </summary>
        public bool IgnoreChanges { get; set; } = false;

        #endregion

        #region Public Properties
        /// <summary>Gets a value indicating whether show action buttons.
        /// </summary>
        public bool ShowActionButtons => !IsLoading && (Item?.IsNew ?? false) && DeviceInfo.Platform != DevicePlatform.iOS;
        /// <summary>
        /// Raises ShowActionButtons as well, because that property is computed from IsLoading.
        /// </summary>
        public bool IsLoading { get => GetValue<bool>(); set { SetValue(value); RaisePropertyChanged(nameof(ShowActionButtons)); } }
        public string PageTitle { get => GetValue<string>(); set => SetValue(value); }
        public Color PageBackground { get => GetValue<Color>(); set => SetValue(value); }
        /// <summary>
        /// Replacing the item raises the three selection properties so bound pickers read them
        /// again.
        /// </summary>
        public BoardGameForEdit Item
        {
            get => GetValue<BoardGameForEdit>();
            set
            {
                SetValue(value);

                RaisePropertyChanged(nameof(SelectedCollection));
                RaisePropertyChanged(nameof(SelectedParentGame));
                RaisePropertyChanged(nameof(SelectedLanguage));
            }
        }

        /// <summary>
        /// Only null or an entry with a non-empty Id is stored as the selection, but SetParentGame
        /// still runs for any value, so Item.ParentGameId takes the value's Id even when the
        /// selection is left unchanged.
        /// </summary>
        public BoardGame SelectedParentGame
        {
            get => GetValue<BoardGame>();
            set
            {
                if (!IgnoreChanges)
                {
                    if (value == null || !string.IsNullOrEmpty(value.Id))
                        SetValue(value);

                    SetParentGame(value);
                }
            }
        }

        /// <summary>
        /// With IgnoreChanges on, a value is ignored when its Id matches Item.CollectionId; null is
        /// ignored only when CollectionId is also null. A non-null value is stored only after
        /// SetCollection finishes, in a continuation, so the getter returns the previous selection
        /// until then.
        /// </summary>
        public Collection SelectedCollection
        {
            get => GetValue<Collection>();
            set
            {
                if (!IgnoreChanges || value?.Id != Item.CollectionId)
                {
                    if (value != null)
                        _ = SetCollection(value).ContinueWith(_ => SetValue(_.Result));
                    else
                        SetValue(value);
                }
            }
        }

        /// <summary>
        /// Same guard as SelectedCollection. After resolving a person it records the id and
        /// defaults LoanedOn to today's date at midnight if no date is set; a null value clears the
        /// selection, the person id and the loan date together.
        /// </summary>
        public Person SelectedLoanedBy
        {
            get => GetValue<Person>();
            set
            {
                if (!IgnoreChanges || value?.Id != Item.LoanedByPersonId)
                {
                    if (value != null)
                        _ = SetLoanedBy(value).ContinueWith(_ =>
                        {
                            SetValue(_.Result);
                            Item.LoanedByPersonId = _.Result.Id;
                            if (!Item.LoanedOn.HasValue)
                                Item.LoanedOn = DateTime.Now.Date;
                        });
                    else
                    {
                        SetValue(value);
                        Item.LoanedByPersonId = null;
                        this.Item.LoanedOn = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same guard and deferred storing as SelectedCollection; the language id itself is written
        /// by SetLanguage.
        /// </summary>
        public Language SelectedLanguage
        {
            get => GetValue<Language>();
            set
            {
                if (!IgnoreChanges || value?.Id != Item.LanguageId)
                {
                    if (value != null)
                        _ = SetLanguage(value).ContinueWith(_ => SetValue(_.Result));
                    else
                        SetValue(value);
                }
            }
        }

        /// <summary>
        /// Raising SelectedCollection after a new list lets the picker match the selection against
        /// the replaced entries; Games does the same for the parent game.
        /// </summary>
        public List<Collection> Collections { get => GetValue<List<Collection>>(); set { SetValue(value); RaisePropertyChanged(nameof(SelectedCollection)); } }
        public List<BoardGame> Games { get => GetValue<List<BoardGame>>(); set { SetValue(value); RaisePropertyChanged(nameof(SelectedParentGame)); } }
        public List<string> Currencies { get => GetValue<List<string>>(); set => SetValue(value); }
        public List<Language> Languages { get => GetValue<List<Language>>(); set => SetValue(value); }
        public List<Complexity> Complexities { get => GetValue<List<Complexity>>(); set => SetValue(value); }
        public List<Person> Persons { get => GetValue<List<Person>>(); set => SetValue(value); }
        public List<LanguageDependency> LanguageDependencies { get => GetValue<List<LanguageDependency>>(); set => SetValue(value); }

        /// <summary>
        /// Each image command passes a setter for its own Item field, so one SelectImage flow
        /// serves both the thumbnail and the full image.
        /// </summary>
        public ICommand SelectImageThumbCommand => GetCommand(async () => await SelectImage(this.Item.ImageUrlThumb, x => Item.ImageUrlThumb = x));
        public ICommand SelectImageCommand => GetCommand(async () => await SelectImage(this.Item.ImageUrl, x => Item.ImageUrl = x));
        /// <summary>
        /// Tags are fetched again on every open and cached in _tags. The "tags" prefix is the same
        /// one CheckForSelectedTagsUpdated reads back, and only tags pass showNew as true, which
        /// matches the new-tag callback there.
        /// </summary>
        public ICommand SelectTagsCommand => GetCommand(async () => await ShowMultiSelectPopup(_tags = await DataRepository.GetAsync<Tag>(), x => x.Id, x => x.Name, Item.Tags, "tags", true));
        public ICommand SelectCategoriesCommand => GetCommand(async () => await ShowMultiSelectPopup(_categories = await DataRepository.GetAsync<Category>(), x => x.Id, x => x.Name, Item.Categories, "categories"));
        public ICommand SelectMechanicsCommand => GetCommand(async () => await ShowMultiSelectPopup(_mechanics = await DataRepository.GetAsync<Mechanic>(), x => x.Id, x => x.Name, Item.Mechanics, "mechanics"));
        public ICommand SelectTypesCommand => GetCommand(async () => await ShowMultiSelectPopup(_types = await DataRepository.GetAsync<GameType>(), x => x.Id, x => x.Name, Item.Types, "types"));

        public ICommand AddCommand => GetCommand(async () => await Add());

        public ICommand ResetOnPurchasedCommand => GetCommand(ResetOnPurchased);

        public ICommand ShowMediaImagesCommand => GetCommand(async () => await ShowMediaImages());
        public ICommand ShowMediaUrlsCommand => GetCommand(async () => await ShowMediaUrls());
        public ICommand ShowMediaVideosCommand => GetCommand(async () => await ShowMediaVideos());

        public ICommand AddMediaUrlCommand => GetCommand(async () => await AddMedia(MediaTypes.Url));
        public ICommand AddMediaVideoCommand => GetCommand(async () => await AddMedia(MediaTypes.Video));
        public ICommand AddMediaImageCommand => GetCommand(async () => await AddMedia(MediaTypes.Image));

        public ICommand CopyThumbToRegularCommand => GetCommand(() => Item.ImageUrl = Item.ImageUrlThumb);
        public ICommand CopyRegularToThumbCommand => GetCommand(() => Item.ImageUrlThumb = Item.ImageUrl);
        public ICommand ScanBarcodeCommand => GetCommand(async () => await ScanBarcode());

        public ICommand ClearLoanedByCommand => GetCommand(ClearLoanedBy);

        /// <summary>
        /// Invoked once LoadFromDatabase or New has filled Item.
        /// </summary>
        public Action OnAfterDataLoad { get; set; }
        /// <summary>
        /// True for the whole barcode scan, including the wait for camera permission, so
        /// OnNavigatedFrom does not save while the scanner page is shown.
        /// </summary>
        public bool BarcodeNavigation { get; private set; }
        #endregion
        #region Private Properties
        /// <summary>
        /// Reset to true on every full OnNavigatedTo. It is cleared before a multi-select popup or
        /// barcode scan and after a save, and OnNavigatedFrom saves only while it is true.
        /// </summary>
        private bool ShouldSave { get; set; } = true;
        #endregion

        #region Construction
        public BoardGameEditViewModel
            (
                INavigationService navigationService, 
                DataRepository dataRepository,
                IEventAggregator eventAggregator,
                global::Controls.UserDialogs.Maui.IUserDialogs userDialogs
            ) : base(navigationService,eventAggregator, userDialogs)
        {
            this.DataRepository = dataRepository;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// IsLoading stays true until LoadFromDatabase or New clears it; the two subscriptions are
        /// removed in DisposeViewModel.
        /// </summary>
        protected override void InitializeViewModel()
        {
            this.IsLoading = true;
            this.SubscribeEvent<MediaSavedEvent, Media>(OnMediaUpdated);
            this.SubscribeEvent<MediaDeletedEvent, string>(this.OnMediaDeleted);
        }
        protected override void DisposeViewModel()
        {
            this.UnsubscribeEvent<MediaSavedEvent, Media>(OnMediaUpdated);
            this.UnsubscribeEvent<MediaDeletedEvent, string>(this.OnMediaDeleted);
        }

        /// <summary>
        /// Media for another game is ignored. An id already in the list is treated as an edit and
        /// only notifies Item; a new entry is appended on the UI thread.
        /// </summary>
        private void OnMediaUpdated(Media media)
        {
            if (media == null || Item is null) return;

            // must be for this game
            if (media.BoardGameId != Item.Id) return;
            
            // ensure collection
            Item.Media ??= [];
            // already in the list (update case)
            if (Item.Media.Any(x => x.Id == media.Id))
            {
                Item.OnMediaUpdated();
                return;
            }
            
            // add new
            ThreadHelper.RunOnUiThread(() =>
            {
                Item.Media.Add(media);
            });
        }
        
        /// <summary>
        /// Walks backwards so RemoveAt does not shift entries still to be checked; every entry with
        /// that id is removed, duplicates included.
        /// </summary>
        private void OnMediaDeleted(string mediaId)
        {
            ThreadHelper.RunOnUiThread(() =>
            {
                if (Item?.Media is null) return;
                for (var i = Item.Media.Count - 1; i >= 0; i--)
                    if (Item.Media[i].Id == mediaId) Item.Media.RemoveAt(i);
            });
        }

        #endregion
        #region Public Methods
        /// <summary>
        /// Runs in two modes. While PopupOpened is set, it handles the option returned from the
        /// image popup: "Search" goes through the RewardTracker premium action before opening the
        /// image search with the game name, and "Url" opens the edit popup. Each sets PopupOpened
        /// again so the next return also skips reloading, and this path returns without calling the
        /// base.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (this.PopupOpened)
            {
                this.PopupOpened = false;

                if (parameters != null)
                {
                    if (parameters.TryGetValue("select-image-selected-id", out var result))
                    {
                        switch (result as string)
                        {
                            case "Search":
                                Maui.App.RewardTracker.DoPremiumAction(Dradavex.MyBoardGameCollection.Objects.Enumerations.PremiumActions.ImageSearch, NavigationService, async () =>
                                {
                                    this.PopupOpened = true;
                                    await NavigateToAsync(Popup.SearchImages, new INavigationParameters { { "query", Item.Name } });
                                });
                                break;
                            case "Url":
                                this.PopupOpened = true;
                                await NavigateToAsync(Popup.Edit, new NavigationParameters { { "title", Resources.Strings.AppResources.ImageUrl } });
                                break;
                        }
                    }
                }
                return;
            }

            base.OnNavigatedTo(parameters);

            // Re-enables auto-save on every full arrival, undoing the earlier clearing for popups
            // and scanning.
            this.ShouldSave = true;

            // A popup closed without a result comes back with an empty set, and a navigation
            // without any entries (here or stored): the screen keeps its current state.
            if (parameters?.Count == 0 || (parameters == null && (NavigationParameters == null || NavigationParameters.Count == 0)))
                return;

            // Each check returns true when its key is present. A popup result then updates the
            // current Item and returns before the supporting data is reloaded and Item is
            // replaced.
            if (CheckForBarcode(parameters))
                return;

            if (CheckForSelectedTagsUpdated(parameters))
                return;

            if (CheckForSelectedCategoriesUpdated(parameters))
                return;

            if (CheckForSelectedMechanicsUpdated(parameters))
                return;

            if (CheckForSelectedTypesUpdated(parameters))
                return;

            // Shows a title from the passed name and year before loading; LoadFromDatabase sets it
            // again from the stored values.
            var nm = GetParameterValue<string>(parameters, "name", null);
            var yr = GetParameterValue<string>(parameters, "year", null);

            if (!string.IsNullOrEmpty(nm))
                SetPageTitle(nm, yr);
            // Color.FromArgb parses a hex colour string.
            if (HasParameterValue(parameters, "background-color", out string backgroundColor))
                PageBackground = Color.FromArgb(backgroundColor);
            var supportingData = await DataRepository.GetSupportingDataForEditBoardGameScreenAsync();

            // LeadWith is given the Models.New entry for collections, languages and persons. New()
            // skips index 0 of Collections when there is more than one entry.
            this.Collections = supportingData.Collections.LeadWith(Models.New.COLLECTION);
            this.Complexities = supportingData.Complexities;
            this.Currencies = supportingData.Currencies;
            this.Languages = supportingData.Languages.LeadWith(Models.New.LANGUAGE);
            this.LanguageDependencies = supportingData.LanguageDependencies;
            this.Persons = supportingData.Persons.LeadWith(Models.New.PERSON);
            var gms = supportingData.Games.UniquifyTitles(this.Collections);

            // The edited game is taken out of Games so it cannot be chosen as its own parent.
            if (HasParameterValue(parameters, "id", out string id))
            {
                gms.RemoveAll(x => x.Id == id);
                this.Games = gms;
                await LoadFromDatabase(id);
            }
            else
            {
                this.Games = gms;
                New();
            }

            // Set after either branch, because both replace Item.
            this.Item.Complexities = this.Complexities;
        }
        #region Selection Events

        /// <summary>
        /// The two popup pages expose static OnImageSelected callbacks. Both are pointed at
        /// onSelected so a picked search result or a typed url lands in the field chosen by the
        /// command. PopupOpened routes the return from the option list to the branch at the start
        /// of OnNavigatedTo.
        /// </summary>
        async Task SelectImage(string url, Action<string> onSelected)
        {
            PopupOpened = true;
            Views.Popups.SelectImageDialogPage.OnImageSelected = new Action<IImage>(selectedImage => onSelected(selectedImage.Url));
            Views.Popups.EntryPopupPage.OnImageSelected = new Action<string>(a => onSelected(a));
            await ShowSingleSelectPopup<string>(["Search", "Url"], x => x, x => x, "", "select-image", false);

        }

        /// <summary>
        /// CheckForNew receives the current list, the prompt texts, a factory building a Collection
        /// from a name, and a callback that replaces the list. Collections is set to null before
        /// the new items so the picker reloads. The resolved collection's Id is written to
        /// Item.CollectionId and the collection is returned to the setter.
        /// </summary>
        private async Task<Collection> SetCollection(Collection value)
        {
            value = await this.CheckForNew<Collection, CollectionSavedEvent>(DataRepository, value, Collections, Resources.Strings.AppResources.Collection, Resources.Strings.AppResources.Name, x => new Collection { Name = x }, items =>
            {
                Collections = null;
                Collections = items;
            });

            Item.CollectionId = value?.Id;

            return value;
        }

        /// <summary>
        /// Same pattern for persons; the setter's continuation writes LoanedByPersonId again and
        /// sets the default loan date.
        /// </summary>
        private async Task<Person> SetLoanedBy(Person value)
        {
            value = await this.CheckForNew<Person, PersonSavedEvent>(DataRepository, value, Persons, Resources.Strings.AppResources.LoanedBy, Resources.Strings.AppResources.Name, x => new Person { Name = x }, items =>
            {
                Persons = null;
                Persons = items;
            });

            this.Item.LoanedByPersonId = value?.Id;

            return value;
        }

        /// <summary>
        /// Same pattern for languages; Item.LanguageId takes the resolved entry's Id, or null.
        /// </summary>
        private async Task<Language> SetLanguage(Language value)
        {
            value = await this.CheckForNew<Language, LanguageSavedEvent>(DataRepository, value, Languages, Resources.Strings.AppResources.Language, Resources.Strings.AppResources.Name, x => new Language { Name = x }, items =>
            {
                Languages = null;
                Languages = items;
            });

            this.Item.LanguageId = value?.Id;

            return value;
        }

        private void SetParentGame(BoardGame value)
        {
            this.Item.ParentGameId = value?.Id;
        }

        #endregion
        /// <summary>
        /// An empty id returns at once. The currency falls back in order: DefaultCurrency,
        /// LastCurrencyUsed, then the currency for the two-letter code of the default language. The
        /// finally block clears IsLoading even if loading throws.
        /// </summary>
        private async Task LoadFromDatabase(string id)
        {
            if (string.IsNullOrEmpty(id))
                return;

            this.IsLoading = true;

            try
            {
                var boardgame = await DataRepository.GetBoardGameForEditByIdAsync(id);

                if (string.IsNullOrEmpty(boardgame.PurchasedPriceCurrency))
                    boardgame.PurchasedPriceCurrency = AppSettings.DefaultCurrency ?? AppSettings.LastCurrencyUsed ?? CurrencyHelper.Instance.GetCurrencyForLanguageTwoLetterCode(Dradavex.MyBoardGameCollection.Objects.Language.GetLanguageByCode(AppSettings.DefaultLanguageCode).TwoLetterCode);

                // Keeping the loaded entity lets SaveChangesAsync map the edits onto it.
                this._boardgame = boardgame.Source;
                this.Item = boardgame;

                SetPageTitle(Item.Name, Item.PublishedYearAsString);

                Item.IgnorePropertyUpdates = false;

                // Restores each selection by id through the property setters; for non-null
                // matches, the setters resolve the entry again and write its id back to Item.
                if (!string.IsNullOrEmpty(Item?.CollectionId))
                    this.SelectedCollection = Collections.FirstOrDefault(x => x.Id == Item?.CollectionId);

                if (!string.IsNullOrEmpty(Item?.LoanedByPersonId))
                    SelectedLoanedBy = Persons.FirstOrDefault(x => x.Id == Item?.LoanedByPersonId);
                else
                    SelectedLoanedBy = null;

                if (!string.IsNullOrEmpty(Item?.LanguageId))
                    this.SelectedLanguage = Languages.FirstOrDefault(x => x.Id == Item?.LanguageId);
                else
                    SelectedLanguage = null;

                if (!string.IsNullOrEmpty(this.Item?.ParentGameId))
                    this.SelectedParentGame = Games?.FirstOrDefault(x => x.Id == Item?.ParentGameId);

                // Runs after the selections are restored; OnNavigatedFrom calls HasChanges(Item)
                // to decide on auto-save.
                TrackChanges(Item);

                OnAfterDataLoad?.Invoke();
            }
            finally
            {
                this.IsLoading = false;
            }
        }

        /// <summary>
        /// With no year the "Edit" format gets only the name; otherwise "EditWithExtra" gets the
        /// name and the year.
        /// </summary>
        private void SetPageTitle(string name, string year)
        {
            PageTitle = string.IsNullOrEmpty(year) ? string.Format(Helper.GetTranslationText("Edit"), name) : string.Format(Helper.GetTranslationText("EditWithExtra"), name, year);
        }

        /// <summary>
        /// Auto-save runs only when leaving with no parameters, with no popup or scan in progress,
        /// ShouldSave set, changes present and the game not new. A new game is saved only through
        /// Add. ShouldSave is cleared after saving so a second departure does not save again.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            if (this.PopupOpened) return;

            if (this.BarcodeNavigation)
                return;

            if (Item is null) return;

            if ((parameters?.Count ?? 0) > 0)
                return;

            if (this.ShouldSave && HasChanges(Item) && !Item.IsNew)
            {
                await SaveChangesAsync();

                this.ShouldSave = false;
            }
        }

        /// <summary>
        /// Closes only after a successful save; clearing ShouldSave keeps the departure caused by
        /// Close from saving again.
        /// </summary>
        private async Task Add()
        {
            if (await SaveChangesAsync())
            {
                this.ShouldSave = false;
                await Close();
            }
        }

        /// <summary>
        /// Name and collection are required; if either is empty a toast lists both and nothing is
        /// saved. For an existing game, moving it to another collection resets CreatedOn to now. A
        /// new game also gets CreatedOn set, because the fresh entity's CollectionId differs from
        /// the one on Item. A non-empty currency is kept as LastCurrencyUsed for later defaults.
        /// </summary>
        private async Task<bool> SaveChangesAsync()
        {
            if (string.IsNullOrEmpty(Item?.Name) || string.IsNullOrEmpty(Item.CollectionId))
            {
                ShowToast(string.Format(Resources.Strings.AppResources.AreRequired, Resources.Strings.AppResources.Collection + " & " + Resources.Strings.AppResources.Name));
                return false;
            }

            // Turned on before mapping and upserting, so selection writes in this phase are
            // blocked by the setter guards.
            IgnoreChanges = true;

            Log("Saving '" + Item?.Name);

            _boardgame ??= new BoardGame();

            if (Item.CollectionId != _boardgame.CollectionId)
                _boardgame.CreatedOn = DateTime.Now;

            _boardgame = Item.Map<BoardGameEditFullToBoardGameConverter, BoardGameForEdit, BoardGame>(_boardgame);

            if (!string.IsNullOrEmpty(_boardgame.PurchasedPriceCurrency))
                AppSettings.LastCurrencyUsed = _boardgame.PurchasedPriceCurrency;

            await DataRepository.UpsertAsync<BoardGame, BoardGameSavedEvent>(_boardgame, false, false);

            return true;
        }

        /// <summary>
        /// Default collection: index 1 when there are two or more entries, index 0 when there is
        /// one, otherwise null. For example, a list of three entries yields Collections[1].Id, and
        /// a single-entry list yields Collections[0].Id.
        /// </summary>
        private void New()
        {
            Item = new BoardGameForEdit { CollectionId = Collections.Count > 1 ? Collections[1].Id : (Collections.Count > 0 ? Collections[0].Id : null) };

            SelectedCollection = Collections?.FirstOrDefault(x => x.Id == Item.CollectionId);
            SelectedLanguage = null;
            SelectedLoanedBy = null;

            TrackChanges(Item);

            OnAfterDataLoad?.Invoke();
            IsLoading = false;
        }

        /// <summary>
        /// Returns true whenever the barcode key is present, even with an empty value; the barcode
        /// is written only when it is non-empty, and the reload is skipped either way.
        /// </summary>
        private bool CheckForBarcode(INavigationParameters parameters)
        {
            if (parameters == null || parameters.Count == 0)
                return false;

            if (HasParameterValue(parameters, "barcode", out string barcode))
            {
                if (!string.IsNullOrEmpty(barcode))
                    Item.Barcode = barcode;
                return true;
            }

            return false;
        }

        /// <summary>
        /// When the popup returns, the link rows are updated at once from the old and new tag ids,
        /// Item.Tags is replaced, and the stored entity is published if there is one. The second
        /// callback prompts for a tag name, saves the new tag and reopens the tag popup so it
        /// appears in the list.
        /// </summary>
        private bool CheckForSelectedTagsUpdated(INavigationParameters parameters)
        {
            return CheckForMultSelectUpdated(parameters, "tags", _tags, x => x.Id, async items =>
            {
                await DataRepository.InsertAndDeleteBoardGameLinks(Item.Id, LinkTypes.Tag, (Item.Tags ?? []).Select(x => x.Id).ToList(), items.Select(x => x.Id).ToList());
                Item.Tags = items;

                if (_boardgame is not null)
                    PublishEvent<BoardGameSavedEvent, BoardGame>(_boardgame);

            }, async () =>
            {
                var result = await UserDialogs.PromptAsync(new Maui.Extensions.PromptConfig() { Title = Resources.Strings.AppResources.Tag, Placeholder = Resources.Strings.AppResources.Name });

                if (result.Ok)
                {
                    await DataRepository.UpsertAsync<Tag, TagSavedEvent>(new Tag { Name = result.Text }, false, false);
                    SelectTagsCommand?.Execute(null);
                }
            });
        }

        /// <summary>
        /// Same link update as tags, for categories, without a way to create a new entry.
        /// </summary>
        private bool CheckForSelectedCategoriesUpdated(INavigationParameters parameters)
        {
            return CheckForMultSelectUpdated(parameters, "categories", _categories, x => x.Id, async items =>
            {
                await DataRepository.InsertAndDeleteBoardGameLinks(Item.Id, LinkTypes.Category, (Item.Categories ?? []).Select(x => x.Id).ToList(), items.Select(x => x.Id).ToList());
                Item.Categories = items;

                if (_boardgame is not null)
                    PublishEvent<BoardGameSavedEvent, BoardGame>(_boardgame);

            });
        }

        /// <summary>
        /// Same pattern for mechanics.
        /// </summary>
        private bool CheckForSelectedMechanicsUpdated(INavigationParameters parameters)
        {
            return CheckForMultSelectUpdated(parameters, "mechanics", _mechanics, x => x.Id, async items =>
            {
                await DataRepository.InsertAndDeleteBoardGameLinks(Item.Id, LinkTypes.Mechanic, (Item.Mechanics ?? []).Select(x => x.Id).ToList(), items.Select(x => x.Id).ToList());
                Item.Mechanics = items;

                if (_boardgame is not null)
                    PublishEvent<BoardGameSavedEvent, BoardGame>(_boardgame);

            });
        }

        /// <summary>
        /// Same pattern for game types.
        /// </summary>
        private bool CheckForSelectedTypesUpdated(INavigationParameters parameters)
        {
            return CheckForMultSelectUpdated(parameters, "types", _types, x => x.Id, async items =>
            {
                await DataRepository.InsertAndDeleteBoardGameLinks(Item.Id, LinkTypes.Type, (Item.Types ?? []).Select(x => x.Id).ToList(), items.Select(x => x.Id).ToList());
                Item.Types = items;

                if (_boardgame is not null)
                    PublishEvent<BoardGameSavedEvent, BoardGame>(_boardgame);

            });
        }

        /// <summary>
        /// Sets the full current timestamp, while the loan default keeps only the date.
        /// </summary>
        private void ResetOnPurchased()
        {
            this.Item.PurchasedOn = DateTime.Now;
        }

        private void ClearLoanedBy()
        {
            this.SelectedLoanedBy = null;
        }

        /// <summary>
        /// BarcodeNavigation is raised before the permission check and cleared if permission is
        /// refused. Auto-save is turned off before the scanner opens, and the flag is cleared once
        /// NavigateToAsync returns.
        /// </summary>
        private async Task ScanBarcode()
        {
            this.BarcodeNavigation = true;

            var granted = await CheckPermissionAsync<Permissions.Camera>();
            
            if (!granted)
            {
                this.BarcodeNavigation = false;
                return;
            }
            
            ShouldSave = false;
            
            await NavigateToAsync(Popup.BarcodeScan);

            this.BarcodeNavigation = false;
        }

        /// <summary>
        /// Clears ShouldSave before any multi-select popup opens, so leaving for it does not
        /// trigger the auto-save in OnNavigatedFrom.
        /// </summary>
        protected override async Task ShowMultiSelectPopup<T>(List<T> items, Func<T, string> getId, Func<T, string> getName, T[] selectedItems, string prefix, bool showNew = false)
        {
            ShouldSave = false;
            await base.ShowMultiSelectPopup(items, getId, getName, selectedItems, prefix, showNew);
        }

        /// <summary>
        /// The media list popup is filtered by this game's id and the media type; the URL title is
        /// upper-cased, the others are passed as they are.
        /// </summary>
        private async Task ShowMediaImages()
        {
            await NavigateToAsync(Popup.MediaList, new NavigationParameters
            {
                { PopupParams.MediaList.Title, Resources.Strings.AppResources.Images},
                { PopupParams.MediaList.BoardGameId, Item.Id},
                { PopupParams.MediaList.Type, MediaTypes.Image},

            });
        }

        private async Task ShowMediaUrls()
        {
            await NavigateToAsync(Popup.MediaList, new NavigationParameters
            {
                { PopupParams.MediaList.Title, Resources.Strings.AppResources.Urls.ToUpperInvariant()},
                { PopupParams.MediaList.BoardGameId, Item.Id},
                { PopupParams.MediaList.Type, MediaTypes.Url},

            });
        }

        private async Task ShowMediaVideos()
        {
            await NavigateToAsync(Popup.MediaList, new NavigationParameters
            {
                { PopupParams.MediaList.Title, Resources.Strings.AppResources.Videos},
                { PopupParams.MediaList.BoardGameId, Item.Id},
                { PopupParams.MediaList.Type, MediaTypes.Video},

            });
        }

        /// <summary>
        /// Opens the media editor for a new entry of the given type, linked to this game, with
        /// "media" as its return key.
        /// </summary>
        private async Task AddMedia(MediaTypes mediaType)
        {
            await NavigateToAsync(Popup.MediaEdit, new NavigationParameters
            {
                { PopupParams.MediaEdit.ReturnKey, "media"},
                { PopupParams.MediaEdit.BoardGameId, Item.Id},
                { PopupParams.MediaEdit.Type, mediaType},
            });
        }
        #endregion
    }
}
