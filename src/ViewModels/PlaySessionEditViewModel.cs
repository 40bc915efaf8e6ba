/*
 * Drives the screen that creates or edits one play session and its players. On navigation it first
 * checks whether the page was opened to delete the session. Otherwise it loads the supporting
 * lookup data once, and Load either maps a stored session and its players into editable objects or
 * builds a new one with defaults, possibly preselecting a game from the navigation parameters.
 * Save writes the session first, then each named player against the saved session id, creating
 * locations and people by name when no id is set. ShouldSave makes leaving the page save
 * automatically until a save, an unchanged form or a delete clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Data.Objects;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Mappers;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.PlaySessionList;
using Dradavex.MyBoardGameCollection.ViewModels.PlaySessionObjects;

namespace Dradavex.MyBoardGameCollection.ViewModels
{
    public class PlaySessionEditViewModel : ViewModelBase
    {
        /// <summary>
        /// Player entities read from the store for an existing session. Save maps each edited
        /// existing player onto its stored entity rather than a fresh one. For a new session it
        /// stays null.
        /// </summary>
        private List<PlaySessionPlayer> _loadedPlayers;
        public Action OnAfterDataLoad { get; set; }

        private DataRepository DataRepository { get; }
        /// <summary>
        /// Buttons appear only for a new session once loading has ended. Both setters this depends
        /// on raise its change notification.
        /// </summary>
        public bool ShowActionButtons => !IsLoading && Item != null && Item.IsNew;
        public bool IsLoading
        {
            get => GetValue<bool>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(ShowActionButtons));
            }
        }
        public string PageTitle
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        

        public SupportingDataForPlaySessionEdit SupportingData
        {
            get => GetValue<SupportingDataForPlaySessionEdit>();
            set => SetValue(value);
        }

        public PlaySessionForEdit Item
        {
            get => GetValue<PlaySessionForEdit>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(ShowActionButtons));
            }
        }

        /// <summary>
        /// The page closes only when Save reports success, so a missing game name keeps it open.
        /// </summary>
        public ICommand SaveCommand => GetCommand(async () =>
        {
            if (await Save())
                await Close();
        });
        public ICommand DeleteCommand => GetCommand(async () =>
        {
            await ConfirmDelete(Item?.BoardGameName);
        });

        public ICommand AddPlayerCommand => GetCommand(() =>
        {
            AddPlayer();
        });

        

        #region [Constructor, Navigation,...]
        public PlaySessionEditViewModel(
            INavigationService navigationService,
            IEventAggregator eventAggregator,
            global::Controls.UserDialogs.Maui.IUserDialogs userDialogs,
            DataRepository dataRepository)
            : base(navigationService, eventAggregator, userDialogs)
        {
            DataRepository = dataRepository;
        }

        protected override void InitializeViewModel()
        {
            IsLoading = true;
        }

        /// <summary>
        /// Because this is async void, the caller does not wait for loading. IsLoading stays true
        /// from InitializeViewModel until Load finishes.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // When the navigation asked for a delete, the session is deleted and the page closed,
            // and nothing is loaded.
            if (await CheckForItemDeleted(parameters))
                return;

            // Coming back to this page with an item already loaded keeps the current edits instead
            // of reloading them.
            if (Item != null)
                return;

            var supportingData = await DataRepository.GetSupportingDataForPlaySessionEditAsync();
            // Game titles are adjusted against the collections before SupportingData is published.
            supportingData.BoardGames = supportingData.BoardGames.UniquifyTitles(supportingData.Collections);
            SupportingData = supportingData;

            //get parameters
            var id = GetParameterValue<string>(parameters, "id");
            var boardgameName = GetParameterValue<string>(parameters, "boardgame-name");
            var boardgameId = GetParameterValue<string>(parameters, "boardgame-id");
            await Load(id, boardgameId, boardgameName);
        }
        

        /// <summary>
        /// Leaving the page saves pending edits unless a save, a no-changes check or a delete
        /// already cleared ShouldSave. A failed save (no game name) leaves it set.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            if (ShouldSave)
                await Save();
        }
        #endregion

        private async Task Load(string id, string boardgameId, string boardgameName)
        {
            try
            {
                PlaySessionForEdit item;
                if (!string.IsNullOrEmpty(id))
                {
                    //get self
                    PlaySession source = await DataRepository.GetFirstOrDefaultAsync<PlaySession>(null, x => x.Id == id);
                    item = source.Map<PlaySessionToEditConverter, PlaySession, PlaySessionForEdit>();
                    // The stored entity is kept so a later delete can pass it to DeleteAsync.
                    item.Source = source;

                    //get players
                    var playersSource = await DataRepository.GetAsync<PlaySessionPlayer>(null, x => x.PlaySessionId == id, null, true);
                    this._loadedPlayers = playersSource;
                    item.PlaySessionPlayers = playersSource.MapToObservableCollection<PlaySessionPlayerToEditConverter, PlaySessionPlayer, PlaySessionPlayerForEdit>();

                    PageTitle = string.Format(Helper.GetTranslationText("Edit"), item.BoardGameName);
                }
                else
                {
                    // Defaults for a new session: one play of 30 minutes, finished, with no
                    // players and a rounded start time.
                    item = new PlaySessionForEdit
                    {
                        NumberOfPlays = 1,
                        PlayedOn = GetDefaultPlayedOn(),
                        MinutesPlayed = 30,
                        HasFinished = true,
                        PlaySessionPlayers = new System.Collections.ObjectModel.ObservableCollection<PlaySessionPlayerForEdit>()
                    };
                }
                        
                // Turns stored ids into selected objects. For a new item both ids are empty, so
                // nothing is selected.
                if (!string.IsNullOrEmpty(item?.LocationId))
                    item.SelectedLocation = SupportingData.GetLocationById(item?.LocationId);
                if (!string.IsNullOrEmpty(item?.BoardGameId))
                    item.SelectedBoardGame = SupportingData.GetBoardGameById(item?.BoardGameId);
                Item = item;
                // Change tracking starts here, before the navigation parameters below alter the
                // selected game.
                TrackChanges(item);

                if (!string.IsNullOrEmpty(boardgameId))
                {
                    Item.SelectedBoardGame = SupportingData.GetBoardGameById(boardgameId);
                }

                // A name from the caller is applied after the id, so it wins. When no game has
                // that name, the selection is cleared and the text is kept as a free game name.
                if (!string.IsNullOrEmpty(boardgameName))
                {
                    Item.SelectedBoardGame = SupportingData.GetBoardGameByName(boardgameName);
                    if (Item.SelectedBoardGame == null)
                        Item.BoardGameName = boardgameName;
                }

                OnAfterDataLoad?.Invoke();
            }
            catch (Exception ex)
            {
                Log(ex.ToString());
                // The error is logged and rethrown, and finally still clears IsLoading.
                throw;
            }
            finally
            {
                IsLoading = false;
            }
        }

        private void AddPlayer()
        {
            // The player list is an ObservableCollection the view watches, so the empty row is
            // added on the UI thread.
            ThreadHelper.RunOnUiThread(() =>
            {
                Item.PlaySessionPlayers.Add(new PlaySessionPlayerForEdit());
            });
        }

        /// <summary>
        /// Goes back 20 minutes, then rounds down to the half hour. Seconds are kept. For example,
        /// 14:47 becomes 14:27, and 27 - (0 * 30) = 27 minutes are removed, giving 14:00. Likewise,
        /// 15:05 becomes 14:45, then 14:30.
        /// </summary>
        private DateTime GetDefaultPlayedOn()
        {
            var playedOn = DateTime.Now;
            playedOn = playedOn.AddMinutes(-20);
            playedOn = playedOn.AddMinutes(-(playedOn.Minute - ((playedOn.Minute / 30) * 30)));
            return playedOn;
        }
        private bool ShouldSave { get; set; } = true;
        /// <summary>
        /// Returns true when there is nothing left to save, and false only when the game name is
        /// missing.
        /// </summary>
        private async Task<bool> Save()
        {
            // An unchanged form counts as success and turns off the save on leaving.
            if (!HasChanges(Item))
            {
                this.ShouldSave = false;
                return true;
            }


            if(string.IsNullOrEmpty(Item?.BoardGameName))
            {
                ShowToast(string.Format(Resources.Strings.AppResources.IsRequired, Resources.Strings.AppResources.Game));
                return false;
            }

            Log("Saving '" + Item?.BoardGameName);

            //do a final auto search when the id is not set
            if (string.IsNullOrEmpty(Item.BoardGameId) && !string.IsNullOrEmpty(Item.BoardGameName))
                Item.BoardGameId = SupportingData.GetBoardGameByName(Item.BoardGameName)?.Id;

            //auto create location
            if (string.IsNullOrEmpty(Item.LocationId) && !string.IsNullOrEmpty(Item.LocationName))
            {
                // A typed location without an id is looked up or created and linked by its id.
                Item.LocationId = (await SupportingData.GetOrCreateLocationByName(Item.LocationName))?.Id;
            }

            // An existing session is read from the store again and the edits are mapped onto that
            // entity. A new one maps onto a fresh PlaySession.
            var source = Item.Map<PlaySessionEditToPlaySessionConverter, PlaySessionForEdit, PlaySession>((Item.IsNew) ? new PlaySession() : await DataRepository.GetFirstOrDefaultAsync<PlaySession>(null, x => x.Id == Item.Id, null, true));

            // Read before the upsert so analytics reports whether the session was created or
            // updated.
            bool isNew = Item.IsNew;
            var savedItemResult = await DataRepository.UpsertAsync<PlaySession, PlaySessionSavedEvent>(source);
            string playsessionId = savedItemResult.Item.Id;

            // Players are written only when the upsert returned an id, and each gets that id as
            // its PlaySessionId.
            if (!string.IsNullOrEmpty(playsessionId))
            {

                foreach (var sessionPlayer in Item.PlaySessionPlayers)
                {
                    //auto create player
                    if(string.IsNullOrEmpty(sessionPlayer.PlayerId) && !string.IsNullOrEmpty(sessionPlayer.PlayerName))
                        sessionPlayer.PlayerId = (await this.SupportingData.GetOrCreatePersonByName(sessionPlayer.PlayerName))?.Id;

                    // Rows with an empty or whitespace name are skipped, so blank rows added by
                    // AddPlayer are not stored.
                    if (!string.IsNullOrWhiteSpace(sessionPlayer.PlayerName))
                    {
                        PlaySessionPlayer? sourceForSessionPlayer = null;
                        if (!sessionPlayer.IsNew)
                            sourceForSessionPlayer = _loadedPlayers.FirstOrDefault(x => x.Id == sessionPlayer.Id);
                        var sessionPlayerObject = sessionPlayer.Map<PlaySessionPlayerEditToPlaySessionPlayerConverter, PlaySessionPlayerForEdit, PlaySessionPlayer>(sourceForSessionPlayer);
                        sessionPlayerObject.PlaySessionId = playsessionId;


                        await DataRepository.UpsertAsync<PlaySessionPlayer, PlaySessionPlayerSavedEvent>(sessionPlayerObject);
                    }
                }
                // Published again once the players are stored, so the list shows them.
                PublishEvent<PlaySessionSavedEvent, PlaySession>(savedItemResult.Item);
            }
            TrackEvent("PlaySessionEdit.Save", new Dictionary<string, string>
            {
                { "is-new", isNew ? "yes" : "no"}
            });
            this.ShouldSave = false;
            return true;
        }

        /// <summary>
        /// Wraps the base check with a delete step and a close step. A successful delete clears
        /// ShouldSave so leaving the page does not write the session back.
        /// </summary>
        private async Task<bool> CheckForItemDeleted(INavigationParameters parameters)
        {
            return await CheckForItemDeleted(parameters, async () =>
            {
                var isDeleted = await DataRepository.DeleteAsync<PlaySession, PlaySessionDeletedEvent>(Item.Source);
                this.ShouldSave = !isDeleted;
            }, async () =>
            {
                await Close();
            });
        }
    }
}
