/*
 * Backs the board game list screen. It loads games for the current filter and sort order from the
 * data repository and keeps the list in step with save, delete, invalidation, database-refresh and
 * sync events. It also drives navigation to a game, the filter popup, the collection picker and
 * CSV export. The Filter holds the active collection: OnNavigatedTo builds it on first arrival,
 * either from AppSettings.SelectedCollectionId or by asking the user, and every filter change sets
 * IsRefreshing. Event subscriptions made in the constructor are removed in DisposeViewModel, and
 * the counted title is pushed to OnTitleUpdated and PageTitle each time the item count changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Interfaces;
using Dradavex.MyBoardGameCollection.Maui;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.Enumerations;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Objects;
using Dradavex.MyBoardGameCollection.Objects.Enumerations;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGames;
using Dradavex.MyBoardGameCollection.ViewModels.CollectionList;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Platform = Microsoft.Maui.ApplicationModel.Platform;
using Controls.UserDialogs.Maui;
using Dradavex.MyBoardGameCollection.Resources.Strings;


namespace Dradavex.MyBoardGameCollection.ViewModels
{
	public class BoardGameListViewModel : ListViewModel<BoardGameForList>,ITitle
    {
		public Action<string> OnTitleUpdated { get; set; }
		/// <summary>
		/// With no items the title is just the collection name, or the MyGames resource. Otherwise
		/// the count is appended. When IgnoreExpansionsForTotalCount is on, only rows without a
		/// ParentGameId are counted, so 10 rows of which 3 are expansions give "Name (7)".
		/// </summary>
		public string Title 
		{
            get
            {
				if (this.Items == null || this.Items.Count == 0)
                {
					return this.Filter?.Collection?.Name ?? AppResources.MyGames ?? "";
                }

				if (AppSettings.IgnoreExpansionsForTotalCount)
                {
					return $"{Filter?.Collection?.Name ?? AppResources.MyGames} ({ this.Items.Where(x=>string.IsNullOrEmpty(x.ParentGameId)).Count() })";
                }

				return $"{Filter?.Collection?.Name ?? AppResources.MyGames} ({this.Items?.Count ?? 0})";
            }
		}


		public string PageTitle 
		{
            get => GetValue<string>("PageTitle");
            set => SetValue(value, "PageTitle");
        }

		public SortBy SortBy
        {
            get => GetValue<SortBy>("SortBy");
            set => SetValue(value, "SortBy");
        }


        /// <summary>
        /// Creates an empty filter when none exists, so a typed name always has somewhere to go.
        /// Only HasFilter is re-raised here, because the Filter setter is not called.
        /// </summary>
        public string FilterName
		{
            get => Filter?.Name;
            set
            {
				if (Filter == null)
                {
					Filter = new BoardGameFilter();
                }
				Filter.Name = value;
				RaisePropertyChanged(nameof(HasFilter));
            }
        }

		/// <summary>
		/// HasFilter, HasAdvancedFilter and FilterAsString are computed from Filter, not stored, so
		/// assigning a new filter must raise all three for bindings to refresh.
		/// </summary>
		public BoardGameFilter Filter
        {
            get => GetValue<BoardGameFilter>("Filter");
            set
            {
				SetValue(value, "Filter");

				RaisePropertyChanged(nameof(FilterAsString));
				RaisePropertyChanged(nameof(HasFilter));
				RaisePropertyChanged(nameof(HasAdvancedFilter));
            }
        }

		public bool HasFilter => Filter?.HasFilter ?? false;
		public bool HasAdvancedFilter => Filter?.HasAdvancedFilter ?? false;
		public string FilterAsString => Filter?.ToString();

		public ICommand PickRandomCommand => GetCommand(async () =>
		{
			await PickRandom();
		}, "PickRandomCommand");

		public ICommand ExportCommand => GetCommand(async () =>
		{
			await Export();
		}, "ExportCommand");

		public ICommand SelectCollectionCommand => GetCommand(async () =>
		{
			await SelectCollection();
		}, "SelectCollectionCommand");

		public ICommand OpenFilterCommand => GetCommand(async () =>
		{
			await OpenFilter();
		}, "OpenFilterCommand");

		public ICommand OpenSortCommand => GetCommand(() =>
		{
			OpenSort();
		}, "OpenSortCommand");

		public ICommand ClearFilterCommand => GetCommand(ClearFilter, "ClearFilterCommand");

		public BoardGameListViewModel(INavigationService navigationService, DataRepository dataRepository, IEventAggregator eventAggregator, IUserDialogs userDialogs)
			: base(navigationService, dataRepository, eventAggregator, userDialogs)
		{

			// Each handler subscribed here has a matching unsubscribe in DisposeViewModel, and the
			// two lists must be kept in step.
			SubscribeEvent<BoardGameSavedEvent, BoardGame>(OnBoardGameSaved);
			SubscribeEvent<BoardGameDeletedEvent, string>(OnBoardGameDeleted);
			SubscribeEvent<BoardGameListInvalidatedEvent>(OnListInvalidated);
			SubscribeEvent<DatabaseRefreshEvent>(OnDatabaseRefresh);
			SubscribeEvent<SyncBoardGameChangesEvent>(OnSyncChangesBoardGame);

			// After the base class finishes adding items, this view model is published through
			// MessageHelper.
			OnAddItemsEnd = () =>
			{
				Maui.Helpers.MessageHelper.Publish(this);
			};
		}

		protected override void DisposeViewModel()
        {
			UnsubscribeEvent<BoardGameSavedEvent, BoardGame>(OnBoardGameSaved);
			UnsubscribeEvent<BoardGameDeletedEvent, string>(OnBoardGameDeleted);
			UnsubscribeEvent<BoardGameListInvalidatedEvent>(OnListInvalidated);
			UnsubscribeEvent<DatabaseRefreshEvent>(OnDatabaseRefresh);
			UnsubscribeEvent<SyncBoardGameChangesEvent>(OnSyncChangesBoardGame);
		}

		public bool CanFastJump()
        {
			// The callback is empty, so the caller decides whether to fast-jump from the returned
			// value alone.
			return App.RewardTracker.DoPremiumAction(PremiumActions.FastJump, NavigationService, ()=> { });
		}

		/// <summary>
		/// With no collection in the filter nothing is listed, so saves are ignored. A saved game
		/// already in the list is either removed, when it now belongs to another collection, or
		/// updated in place. A game not in the list forces a full refresh so it can appear in its
		/// sorted position.
		/// </summary>
		private async void OnBoardGameSaved(BoardGame item)
		{
			if (Filter?.Collection == null)
			{
				return;
			}

			var localItem = GetItem(item);

			if (localItem != null)
			{
                //If the item's collection id doesn't match the 
                //collection id of the current filter
                //then the item is out of date, delete it
                if (Filter.Collection.Id != item.CollectionId)
                {
					DeleteItem(item.Id);
                }
				else //the collections match
                {
					// Tags are taken from the repository's list record rather than from the saved
					// BoardGame.
					var boardgame = await DataRepository.GetBoardGameForListById(item.Id);

					localItem.Name = item.Name;
					localItem.IsDigital = item.IsDigital;
					localItem.IsFavorite = item.IsFavorite;
					localItem.ImageUrl = item.ImageUrlThumb ?? item.ImageUrl;
					localItem.PublishedYear = item.PublishedYear;
					localItem.AveragePlayTimeInMinutesLow = item.AveragePlayTimeInMinutesLow;
					localItem.AveragePlayTimeInMinutesHigh = item.AveragePlayTimeInMinutesHigh;
					localItem.NumberOfPlayersMinimum = item.NumberOfPlayersMinimum;
					localItem.NumberOfPlayersMaximum = item.NumberOfPlayersMaximum;
					localItem.MinimumAge = item.MinimumAge;
					localItem.ScoreInPercentage = item.ScoreInPercent;
					localItem.Weight_x1000 = item.Weight_x1000;
					localItem.ParentGameId = item.ParentGameId;
					localItem.Edition = item.Edition;
					localItem.IsExpansion = !string.IsNullOrEmpty(item.ParentGameId);

					localItem.IsBelowParentInList = false;
					localItem.Tags = boardgame.Tags;

                    // Indentation is recomputed only for name-ascending order. The walk goes back
                    // over consecutive expansion rows to the nearest row without a parent,
                    // stopping at index 0. For [A, A1, A2] with A2 belonging to A, it goes from 2
                    // to 1 to 0, and since Items[0].Id equals A2's parent, A2 is marked as below
                    // its parent.
                    if (localItem.IsExpansion && SortBy == SortBy.Name_Asc)
                    {
						var parentIndex = this.Items.IndexOf(localItem);

                        while (parentIndex > 0 && !string.IsNullOrEmpty(this.Items[parentIndex].ParentGameId))
                        {
							parentIndex--;
                        }

                        if (parentIndex >= 0 && this.Items[parentIndex].Id == localItem.ParentGameId )
                        {
							localItem.IsBelowParentInList = true;
                        }
                    }
					// The row's properties were set one by one, so the row is asked to redraw
					// itself.
					localItem.UpdateView?.Invoke();
				}
			}
			else
			{
				await Refresh(true);
			}
		}

		private void OnBoardGameDeleted(string boardgameId)
        {
			DeleteItem(boardgameId);
		}

		/// <summary>
		/// Dropping the filter and items means the next OnNavigatedTo sees Filter == null and
		/// rebuilds the filter from the saved collection.
		/// </summary>
		private void OnDatabaseRefresh()
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				Filter = null;
				Items?.Clear();
			});
		}

		private void OnListInvalidated()
        {
			Device.BeginInvokeOnMainThread(() =>
			{
				// The refresh task is not awaited. Invalidation uses a non-forced refresh, while
				// sync results further down force one.
				_ = Refresh(force: false);
			});
		}


		private void OnSyncChangesBoardGame()
        {
			Device.BeginInvokeOnMainThread(() =>
			{
				_ = Refresh(force: true);
				Helper.LogDebug("Boardgame refresh because of sync results");
			});
		}

		private async Task PickRandom()
		{
			if (Items == null || Items.Count == 0)
			{
				return;
			}

			// Picking a random game reuses the normal selection path, so it navigates exactly like
			// a tap.
			await OnItemSelected(RandomHelper.ChooseItem(Items));
		}

		async Task Export()
		{
			//Check for storage permissions (will ask if required)
			if (!await this.CheckPermissionAsync<Permissions.StorageWrite>())
			{
				return;
			}

			string filename = "";
			// A cancelled or empty filename from the Android prompt, or an empty generated name,
			// stops the export before the loading dialog is shown.
			if (DeviceInfo.Platform == DevicePlatform.Android)
			{
				//Only ask for the filename on android (all other platforms only make it confusing for the user)
				var userFilename = await CsvHelper.AskForFilename(UserDialogs, FilterAsString);
				filename = userFilename;
			}
			else
			{
				filename = CsvHelper.GenerateFilename(FilterAsString);
			}

			if (string.IsNullOrEmpty(filename))
			{
				return;
			}

			UserDialogs.ShowLoading(Helper.GetTranslationText("Export"));

			// The export runs in a started task with the current Items and the chosen filename.
			// Any error text the helper returns is shown to the user.
			await Task.Factory.StartNew(async () =>
			{
				// The helper returns null when the file is written and shared, else the error text.
				var error = await CsvHelper.StartExportForBoardGameList(Items, filename, null);

                if (string.IsNullOrEmpty(error) == false)
                {
					ShowError(error);
                }
            }, TaskCreationOptions.LongRunning);
		}


		/// <summary>
		/// The title is recomputed and then sent to both the OnTitleUpdated listener and PageTitle,
		/// so each shows the same counted text.
		/// </summary>
		protected override void OnItemCountUpdated()
        {
			base.OnItemCountUpdated();

			Helper.LogDebug("TITLE: " + this.Title);

			this.OnTitleUpdated?.Invoke(this.Title);

			RaisePropertyChanged(nameof(ItemCount));

			this.PageTitle = this.Title;
		}

		protected override async Task OnItemSelected(BoardGameForList item)
		{
            // A null argument falls back to the bound SelectedItem. If that is also null, nothing
            // happens.
            if (item == null)
            {
				item = this.SelectedItem;
            }

            if (item == null)
            {
                return;
            }

            Helper.StartStopwatch();

			// The game page receives its id, name and year as navigation parameters.
			await this.NavigateToAsync(Pages.BoardGame, new NavigationParameters
			{
				{ "id", item.Id },
				{ "name", item.Name },
				{ "year", item.PublishedYear }
			});

			// Clearing the selection after navigation means the row no longer shows as selected
			// when the user returns.
			MainThread.BeginInvokeOnMainThread(() =>
			{
				this.SelectedItem = null;
			});
		}

		/// <summary>
		/// A returned filter replaces the current one only when a filter already exists and differs
		/// from it, so on first arrival a passed filter is ignored. A collection chosen in the
		/// picker takes precedence and ends the method.
		/// </summary>
		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			//Did we get a new filter?
			if (this.HasParameterValue<BoardGameFilter>(parameters, "filter", out var parameter))
            {
                if (Filter != null && !Filter.IsEqual(parameter))
                {
					Filter = parameter;
					IsRefreshing = true;
				}
			}

			//Did we get new collection via selection from another screen?
			if (await CheckForSelectedCollectionUpdated(parameters))
            {
				return;
            }

			//Is this the first time we are opening this screen?
			//Ask for a collection else we have no filter
			if (Filter == null)
			{
				// With no saved collection the picker is opened. Its choice comes back on a later
				// OnNavigatedTo through the selected-id parameter.
				if (AppSettings.SelectedCollectionId == null)
				{
					await SelectCollection();
				}
				else
                {
					Filter = new BoardGameFilter
					{
						Collection = await GetActiveCollection(AppSettings.SelectedCollectionId)
					};

					// The id is written back because GetActiveCollection may fall back to a
					// different collection than the saved one.
					AppSettings.SelectedCollectionId = Filter.Collection?.Id;
					IsRefreshing = true;
				}
			}
			else
            {
				// An existing filter only needs the title refreshed.
				OnItemCountUpdated();
            }
		}

		private async Task<bool> CheckForSelectedCollectionUpdated(INavigationParameters parameters)
        {
			// The key begins with the "selected-collection" tag that SelectCollection passes to
			// the popup. Only the collection of the filter is replaced here, and the choice is
			// stored in AppSettings.
			if (this.HasParameterValue<string>(parameters, "selected-collection-selected-id", out var selectedId))
			{
				if (Filter == null)
                {
					Filter = new BoardGameFilter();
                }
				Filter.Collection = await GetActiveCollection(selectedId);

				AppSettings.SelectedCollectionId = selectedId;
				IsRefreshing = true;
				return true;
			}
			return false;
		}

		async Task<List<CollectionForList>> GetCollections()
		{
			// If there are no collections, a default one is created and the lookup is repeated.
			var collections = await DataRepository.GetCollectionsWithBoardGamesAsync();

			if (collections == null || collections.Count == 0)
			{
				await DataRepository.CreateDefaultCollection();
				return await GetCollections();//Try again
			}

			// A placeholder entry is appended when some games belong to none of the listed
			// collection ids, so they stay reachable.
			if (await DataRepository.HasBoardGamesWithoutCollectionIds(collections.Select(x => x.Id)))
            {
				collections.Add(new CollectionForList { Name = "? ? ? ?", Id = "?" });
			}

			return collections;
		}

		/// <summary>
		/// Resolves the collection in up to three steps: by id, then the first collection ordered
		/// by name, then a freshly created default collection. Names are made unique before any
		/// lookup.
		/// </summary>
		async Task<CollectionForList> GetActiveCollection(string collectionId)
		{
			await DataRepository.EnsureUniqueCollectionNamesAsync();

			CollectionForList activeCollection = null;

			//Is there an active collection?
			if (!string.IsNullOrEmpty(collectionId))
			{
                activeCollection = await DataRepository.GetFirstOrDefaultAsync<Collection, CollectionForList>(x => new CollectionForList
                {
                    Id = x.Id,
                    Name = x.Name
                },
                    x => x.Id == collectionId,
                    x => x.Name);
			}

			//Is there still no active collection (e.g. the deleted the active one)
			//Then try to get one by any active collection
			if (activeCollection == null)
			{
				activeCollection = await DataRepository.GetFirstOrDefaultAsync<Collection, CollectionForList>(x => new CollectionForList
                {
                    Id = x.Id,
                    Name = x.Name
                },
                    null,
                    x => x.Name);
			}

			//If there is still no collection, create a new one
			if (activeCollection == null)
			{
				await DataRepository.CreateDefaultCollection();
				activeCollection = await DataRepository.GetFirstOrDefaultAsync<Collection, CollectionForList>(x => new CollectionForList
                {
                    Id = x.Id,
                    Name = x.Name
                },
                    null,
                    x => x.Name);
			}

			return activeCollection;
		}

		async Task SelectCollection()
        {
			var collections = await GetCollections();

			// The current collection is passed in as the preselected entry.
			await this.ShowSingleSelectPopup
			(
				collections,
				x => x.Id,
				x => x.Name,
				Filter?.Collection,
				"selected-collection"
			);
		}
		protected override async Task<IEnumerable<BoardGameForList>> GetItems()
		{
			var watch = Stopwatch.StartNew();

			try
            {
	            // With no filter there is nothing to query, and null is returned.
	            if (this.Filter == null)
	            {
					return null;
				}

	            // Existing items are returned unchanged, so a query only happens once the list has
	            // been emptied.
	            if (this.Items != null && this.Items.Any())
	            {
					return this.Items;
	            }

                var list = await this.DataRepository.GetBoardGamesForListByFilter(Filter, SortBy);

				// The list is walked in order while remembering the last base game. An expansion
				// directly after its base, or after sibling expansions, is flagged as below its
				// parent. For [A, A1→A, B, A2→A], A1 is flagged but A2 is not, because the last
				// base game before it is B.
				if (AppSettings.IndentExpansions)
				{
					string parentGameId = "";

					foreach (var boardgame in list)
					{
						if (string.IsNullOrEmpty(boardgame.ParentGameId))
						{
							parentGameId = boardgame.Id;
							boardgame.IsExpansion = false;
							continue;
                        }

						if (string.Equals(parentGameId, boardgame.ParentGameId))
						{
							boardgame.IsExpansion = true;
							boardgame.IsBelowParentInList = true;
						}
						else
						{
							boardgame.IsExpansion = true;
							boardgame.IsBelowParentInList = false;
						}

					}
				}


				return list;
            }
			finally
			{
				// The timing is logged from the finally block, so it is written even on the early
				// null return.
				Helper.LogDebug($"GetItems took {watch.ElapsedMilliseconds} ms.");
			}
		}

		private void ClearFilter()
        {
			// The same filter object is kept and only emptied, so the setter's notifications do
			// not fire. That is why the flags are raised by hand below.
			if (Filter != null)
            {
				Filter.Clear();
                Filter.Name = null;
            }

			RaisePropertyChanged(nameof(HasFilter));
			RaisePropertyChanged(nameof(HasAdvancedFilter));
			RaisePropertyChanged(nameof(FilterName));

			IsRefreshing = true;
		}
		async Task OpenFilter()
		{
			TrackEvent("BoardgameList.OpenFilterPopup");

			var collections = await GetCollections();

			var parameters = new NavigationParameters
			{
				{ "collections", collections },
				{ "filter", Filter?.Clone()}
			};

			await NavigateToAsync(Popup.Filter, parameters);
		}

		void OpenSort()
        {
			TrackEvent("BoardgameList.OpenSortPopup");

			// Each choice goes through the premium-action gate first. Only its callback applies
			// the new SortBy and forces a refresh.
			var sort = new Action<SortBy>((SortBy sortBy) =>
            {
                App.RewardTracker.DoPremiumAction(PremiumActions.SortList, NavigationService, () =>
                {
                    SortBy = sortBy;
                    _ = Refresh(force: true);
                });
            });

			var options = new ActionSheetConfig
			{
				Title = AppResources.SortBy
			};
			// The arrow suffix shows direction: complexity and name sort ascending, while purchase
			// date, score and year sort descending.
			options.Options.Add(new ActionSheetOption($"{AppResources.Complexity}{GetAscending()}", action: () => sort(SortBy.Complexity_Asc)));
			options.Options.Add(new ActionSheetOption($"{AppResources.Name}{GetAscending()}", action: () => sort(SortBy.Name_Asc)));
			options.Options.Add(new ActionSheetOption($"{AppResources.Purchased}{GetDescending()}", action: () => sort(SortBy.PurchasedOn_Desc)));
			options.Options.Add(new ActionSheetOption($"{AppResources.Score}{GetDescending()}", action: () => sort(SortBy.Score_Desc)));
			options.Options.Add(new ActionSheetOption($"{AppResources.Year}{GetDescending()}", action: () => sort(SortBy.Year_Desc)));

			UserDialogs.ActionSheet(options);
		}
		string GetAscending() => " ↑";
		string GetDescending() => " ↓";

		protected override async Task Add()
		{
			TrackEvent("BoardgameList.AddCustom");
			// The edit page is opened with the FocusColor resource as its background colour.
			await NavigateToAsync(Pages.BoardGameEdit, new NavigationParameters
			{
				{ "background-color",  ResourceHelper.GetHexForColor("FocusColor")}
			});
		}
	}
}
