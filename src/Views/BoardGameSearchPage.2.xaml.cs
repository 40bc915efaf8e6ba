/*
 * Connects the search page to messages from its view models, so each message updates the search
 * field, the board game list, the ordering and filter settings or the extra buttons. The
 * constructor clears this page's earlier subscriptions before adding one handler per message. It
 * then either starts a timer that runs while the static knowledge database is still being
 * initialized, or adds a sync info item when that database is newer than the last synchronization.
 * Finally it loads or creates the stored search history and sets the filter label text.
 */
using Syncfusion.Maui.Inputs;
using Dradavex.MyBoardGameCollection.Maui.Views.Base;
using Dradavex.MyBoardGameCollection.ViewModels;

namespace Dradavex.MyBoardGameCollection.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BoardGameSearchPage : MbgcContentPage<BoardGameSearchViewModel>
{
	public BoardGameSearchPage()
	{
		InitializeComponent();

		MessagingCenter.Unsubscribe<BoardGameSearchViewModel, string>(this, "DoSearch");
		MessagingCenter.Unsubscribe<BoardGameSearchViewModel, string>(this, "SetSearchText");
		MessagingCenter.Unsubscribe<BoardGameSearchViewModel>(this, "RefreshBoardGames");
		MessagingCenter.Unsubscribe<ImportFromBggViewModel>(this, "SetExtraButtonVisibilities");
		MessagingCenter.Unsubscribe<BoardGameSearchViewModel, int>(this, "StartDeletingBoardGameId");
		MessagingCenter.Unsubscribe<BoardGameSearchViewModel, OrderProperty>(this, "OrderProperty");
		MessagingCenter.Unsubscribe<BoardGameSearchViewModel, Constants.eOrderDirection>(this, "OrderDirection");
		MessagingCenter.Unsubscribe<BoardGameSearchViewModel, bool>(this, "OrderCount");
		MessagingCenter.Unsubscribe<BoardGameSearchViewModel, bool>(this, "FilterOwned");
		MessagingCenter.Unsubscribe<BoardGameSearchViewModel>(this, "ResetFilters");

		MessagingCenter.Subscribe<BoardGameSearchViewModel, string>(this, "DoSearch", (sender, text) =>
		{
			// Only spaces are trimmed, so "  Catan " becomes "Catan" with length 5, while tabs or
			// other whitespace stay and count toward the length.
			string trimmedText = text.TrimStart(' ').TrimEnd(' ');
			// The search text is applied only if it is non-blank and the list has no data, has an
			// empty data source, or does not have its first item selected. The untrimmed text is
			// what goes into the field.
			if (trimmedText.Length > 0 && (BoardGamesListView.DataSource == null ||
			   BoardGamesListView.DataSource.Count == 0 ||
			   BoardGamesListView.SelectedItemIndex != 0))
			{
				BoardGamesListView.SelectedItemIndex = 0;
				SearchField.Text = text;
			}
		});

		MessagingCenter.Subscribe<BoardGameSearchViewModel, string>(this, "SetSearchText", (sender, text) =>
		{
			SearchField.Text = text;
		});

		MessagingCenter.Subscribe<BoardGameSearchViewModel>(this, "RefreshBoardGames", (sender) =>
		{
			ToggleNotFoundLabelVisibility();
			RefreshListView();
			HideExtraButtons();
		});

		MessagingCenter.Subscribe<ImportFromBggViewModel>(this, "SetExtraButtonVisibilities", (sender) =>
		{
			// The extra button visibilities are left unchanged while the search field has focus.
			if (!SearchField.IsFocused)
			{
				SetExtraButtonVisibilities();
			}
		});

		MessagingCenter.Subscribe<BoardGameSearchViewModel, int>(this, "StartDeletingBoardGameId", (sender, id) =>
		{
			// The game is found by ID in the current data source, and its position there is the
			// index used for the removal animation.
			var item = (BoardGame)BoardGamesListView.DataSource.FirstOrDefault(o => ((BoardGame)o).ID == id);
			int index = BoardGamesListView.DataSource.IndexOf(item);
			BoardGamesListView.Swipe = null;
			BoardGamesListView.StartItemRemovingAnimation(index);
		});

		MessagingCenter.Subscribe<BoardGameSearchViewModel, OrderProperty>(this, "OrderProperty", (sender, order) => SetOrderProperty(order));
		MessagingCenter.Subscribe<BoardGameSearchViewModel, Constants.eOrderDirection>(this, "OrderDirection", (sender, order) => SetOrderDirection(order));
		MessagingCenter.Subscribe<BoardGameSearchViewModel, bool>(this, "OrderCount", (sender, value) => SetOrderCount(value));
		MessagingCenter.Subscribe<BoardGameSearchViewModel, bool>(this, "FilterOwned", (sender, value) => SetFilterOwned(value));
		MessagingCenter.Subscribe<BoardGameSearchViewModel>(this, "ResetFilters", (sender) => ResetFilters());

		if (!Repository.Instance.IsKnowledgeDbInitialized)
		{
			// The callback runs every 500 ms for as long as it returns true, so it decides when
			// the polling stops.
			Device.StartTimer(TimeSpan.FromMilliseconds(500), SetAndStartInitializeStaticKnowledgeDBCheckTimer);
		}
		else if (Repository.IsStaticKnowledgeDBNewSinceGivenDate(ApplicationConfiguration.Instance.LastSynchronizationTime ?? new DateTime(1, 1, 1)))
		{
			// When no synchronization time is stored, the earliest possible date is passed as the
			// comparison date.
			AddSyncInfoItem();
		}

		SetFilterLabelImage(Properties.Settings.Default.FilterOwned);
		ToggleJumpToBeginningImage(false);

		setCollectionView();
	}

	/// <summary>
	/// Each generated label shows the history item's Text, and its tap recognizer receives the
	/// whole item as its command parameter. No command is assigned here.
	/// </summary>
	private static DataTemplate CreateHistoryItemTemplate()
	{
		return new DataTemplate(() =>
		{
			var label = new Label();
			label.SetBinding(Label.TextProperty, static (HistoryItem item) => item.Text);

			var tapGestureRecognizer = new TapGestureRecognizer();
			tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, static (HistoryItem item) => item);
			label.GestureRecognizers.Add(tapGestureRecognizer);

			return label;
		});
	}

	private void setCollectionView()
	{
		{
			// The search history query runs through ExecuteInCriticalThread under the given name.
			// SingleOrDefault throws if more than one "BoardGameCollection" row exists.
			var history = ApplicationServices.Instance.ExecuteInCriticalThread((object o) =>
			{
				MbgcContext db = Repository.CreateContext();
				SearchHistory searchHistory = db.SearchHistory.Where(sh => sh.Type == "BoardGameCollection").SingleOrDefault();

				if (searchHistory == null)
				{
					// When no record exists, one is created with LastUsed set to the current local
					// time and saved immediately, so later lookups find it.
					searchHistory = new SearchHistory() { Type = "BoardGameCollection", LastUsed = System.DateTime.Now };
					db.SearchHistory.Add(searchHistory);
					db.SaveChanges();
				}

				return searchHistory;
			}, "GetBoardGameSearchHistory");

			SetFilterLabelText();
		}
	}
}
