/*
 * Shows all play sessions, grouped under their long date, with a title that carries the current
 * count. GetGroupedItems reads sessions with their players, filtered by FilterOn, and converts
 * each one into a list row. Saves and deletes from the edit screen update single rows through
 * events, while database refreshes and sync results reload the whole list on the main thread.
 * Selecting a row opens the edit page with that session's id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Interfaces;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.HelperModels;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.PlaySessionList;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels
{
    public class PlaySessionListViewModel : ListViewModel<PlaySessionForList>, ITitle
    {
        protected override string EditPage => Pages.PlaySessionEdit;
        public Action<string> OnTitleUpdated { get; set; }

        /// <summary>
        /// The title is the resource text followed by the count in parentheses. A null Items shows
        /// 0.
        /// </summary>
        public string Title => $"{Resources.Strings.AppResources.PlaySessions} ({Items?.Count ?? 0})";
        public ICommand ShowStatsCommand => GetCommand(async () =>
        {
            await ShowStats();
        });
        
        /// <summary>
        /// Runs its callback, which sets IsRefreshing to true, each time FilterOn changes.
        /// </summary>
        private DelayedAction _delayedRefresh;
        public string FilterOn
        {
            get => GetValue<string>();
            set
            {
                SetValue(value);
                _delayedRefresh.Execute();
            }
        }
        public PlaySessionListViewModel(INavigationService navigationService, IEventAggregator eventAggregator, global::Controls.UserDialogs.Maui.IUserDialogs userDialog, DataRepository dataRepository)
            : base(navigationService, dataRepository, eventAggregator, userDialog)
        {
            _delayedRefresh = new DelayedAction(() => IsRefreshing = true);
            IsGrouped = true;
            // The count in Title is refreshed whenever a batch of items has been added.
            OnAddItemsEnd = () => { RaisePropertyChanged(nameof(Title)); };
        }
        protected override void InitializeViewModel()
        {
            // Each subscription here has a matching unsubscribe in DisposeViewModel, and the two
            // lists must stay paired.
            SubscribeEvent<PlaySessionSavedEvent, PlaySession>(OnPlaySessionSaved);
            SubscribeEvent<PlaySessionDeletedEvent, string>(OnPlaySessionDeleted);
            SubscribeEvent<DatabaseRefreshEvent>(OnDatabaseRefresh);
            SubscribeEvent<SyncPlaySessionChangesEvent>(OnSyncChangesPlaySession);
        }
        protected override void DisposeViewModel()
        {
            UnsubscribeEvent<PlaySessionSavedEvent, PlaySession>(OnPlaySessionSaved);
            UnsubscribeEvent<PlaySessionDeletedEvent, string>(OnPlaySessionDeleted);
            UnsubscribeEvent<DatabaseRefreshEvent>(OnDatabaseRefresh);
            UnsubscribeEvent<SyncPlaySessionChangesEvent>(OnSyncChangesPlaySession);
        }
        /// <summary>
        /// A save can arrive more than once for the same id, since the edit screen publishes again
        /// after storing players. A later call finds the row and updates it in place. The row is
        /// always rebuilt from the database so the player names are included.
        /// </summary>
        private async void OnPlaySessionSaved(PlaySession item)
        {
            var localItem = this.Items?.FirstOrDefault(x => x.Id == item.Id);

            var sessionFromDb = await this.DataRepository.GetPlaySessionWithPlayersById(item.Id);
            if (localItem == null)
            {
                var newItem = ConvertToListObject(sessionFromDb);
                // A new row goes into the group for its played-on date.
                AddItem(newItem, GetKeyForGroup(item.PlayedOn));
            }
            else
            {
                localItem = ConvertToListObject(sessionFromDb, localItem);
                // The existing row object is changed in place, so UpdateView tells its view to
                // redraw.
                localItem.UpdateView?.Invoke();
            }
            this.RaisePropertyChanged(nameof(Title));
        }
        private void OnPlaySessionDeleted(string id)
        {
            DeleteItem(id);
            this.RaisePropertyChanged(nameof(Title));
        }
        private void OnDatabaseRefresh()
        {
            Microsoft.Maui.Controls.Device.BeginInvokeOnMainThread(() =>
            {
                // The refresh is started but not awaited.
                Refresh(true).ConfigureAwait(false);
            });
        }
        private void OnSyncChangesPlaySession()
        {
            Microsoft.Maui.Controls.Device.BeginInvokeOnMainThread(() =>
            {
                Refresh(true).ConfigureAwait(false);
                Helper.LogDebug($"play session refresh because of sync results");
            });
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Loads only when the list is empty or not yet built, so returning from the edit page
            // keeps the rows already updated by events.
            if (Items == null || Items.Count == 0)
                Refresh(false);
        }
        /// <summary>
        /// ToLongDateString follows the current culture. Every session on one calendar day shares a
        /// key, and the key is also the group header.
        /// </summary>
        private string GetKeyForGroup(DateTime dt)
        {
            return dt.ToLongDateString();
        }
        /// <summary>
        /// Fills a new row, or overwrites the given one so existing bindings keep the same object.
        /// </summary>
        private PlaySessionForList ConvertToListObject(PlaySessionWithPlayers source, PlaySessionForList target = null)
        {
            if (target == null)
                target = new PlaySessionForList();

            target.Id = source.Id;
            target.BoardGameTitle = source.PlayedGameTitle;
            target.MinutesPlayed = source.TimePlayedInMinutes;
            target.PlayedAtAsString = source.LocationName;
            // The time is shown only when the session has a time of day. For example, 19:30 shows
            // a short time, while exactly midnight (0 seconds) shows none.
            target.PlayedOnAsString = (source.PlayedOn.TimeOfDay.TotalSeconds > 0) ? source.PlayedOn.ToShortTimeString() : null;
            target.HasNote = !string.IsNullOrEmpty(source.Notes);
            target.PlayersAsString = source.PlayersAsString;
            target.NumberOfPlays = source.NumberOfPlays;
            return target;
        }
        protected override async Task<IEnumerable<ForListGrouped<PlaySessionForList>>> GetGroupedItems()
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                var sessionsAndPlayers = await DataRepository.GetPlaySessionsWithPlayers(FilterOn);
                var grouped = new Dictionary<string, System.Collections.ObjectModel.ObservableCollection<PlaySessionWithPlayers>>();
                foreach (var playSession in sessionsAndPlayers)
                {
                    var key = GetKeyForGroup(playSession.PlayedOn);
                    if (!grouped.ContainsKey(key))
                        grouped.Add(key, new System.Collections.ObjectModel.ObservableCollection<PlaySessionWithPlayers>());

                    grouped[key].Add(playSession);
                }

                var newList = new List<ForListGrouped<PlaySessionForList>>();
                foreach (KeyValuePair<string, System.Collections.ObjectModel.ObservableCollection<PlaySessionWithPlayers>> item in grouped)
                {
                    var items = new System.Collections.ObjectModel.ObservableCollection<PlaySessionForList>(item.Value.Select(x => ConvertToListObject(x)));
                    newList.Add(new ForListGrouped<PlaySessionForList>(item.Key, items));
                }
                return newList;
            }
            catch (Exception ex)
            {
                // On failure the crash is reported and an empty list is returned, so the page
                // shows no rows instead of throwing. The timing is still logged.
                AnalyticsHelper.SendCrash(ex, null);
                Helper.LogDebug(ex);
                return new List<ForListGrouped<PlaySessionForList>>();
            }
            finally
            {
                Helper.LogDebug($"GetItems took {sw.ElapsedMilliseconds} ms.");
            }
        }
        protected override async Task OnItemSelected(PlaySessionForList item)
        {
            // With no item passed, the current SelectedItem is used. If that is also null, nothing
            // happens.
            if (item == null)
                item = SelectedItem;

            if (item == null)
                return;

            #pragma warning disable CS0618 // Type or member is obsolete
            await NavigateToAsync(Pages.PlaySessionEdit, new NavigationParameters {
                    #pragma warning restore CS0618 // Type or member is obsolete
                    { "id", item.Id }
                });

            // The selection is cleared on the main thread after navigation, so the same row can be
            // picked again.
            Microsoft.Maui.Controls.Device.BeginInvokeOnMainThread(() =>
            {
                SelectedItem = null;
            });
        }
        private async Task ShowStats()
        {
            // The statistics popup opens only when at least one play session exists. Otherwise a
            // no-results message is shown.
            var has = await DataRepository.HasAsync<PlaySession>(null);
            if (has)
                await NavigateToAsync(Popup.Statistics);
            else
                await ShowInfoPopupAsync(null, Resources.Strings.AppResources.NoResults);
        }
    }
}
