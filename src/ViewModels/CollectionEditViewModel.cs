/*
 * Edits one collection and decides which board games belong to it. Loading fills a count text from
 * the database. The select command fetches every board game with the name of its current
 * collection, marks those already in this collection as selected, and opens a multi-select popup
 * keyed "boardgames". When navigation returns with that key, the new selection is compared with
 * BoardGames. Each added or removed game then has its CollectionId set or cleared, the change is
 * committed, the count is refreshed, and a DatabaseRefreshEvent is published. The return handler
 * reads _allBoardGames and BoardGames, and in this class only the select command fills them.
 */
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.Extended;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels;

public class CollectionEditViewModel : EditViewModel<Collection>
{
	/// <summary>
	/// Every board game from the last time the popup opened, including games in other collections;
	/// the return handler uses it to resolve the selected ids.
	/// </summary>
	private List<BoardGameBasic> _allBoardGames;

	public BoardGameBasic[] BoardGames
	{
		get => GetValue<BoardGameBasic[]>();
		set => SetValue(value);
	}

	public string BoardGamesString
	{
		get => GetValue<string>();
		set => SetValue(value);
	}

	public ICommand SelectBoardGamesCommand => GetCommand(async () =>
	{
		// Fetched again each time, so the collection names shown in the labels are current.
		_allBoardGames = await DataRepository.GetBoardGameNamesWithCollectionName();

		BoardGames = _allBoardGames
			.Where(x => x.CollectionId == Item.Id)
			.ToArray();

		// Each label names the game's current collection, for example "Game (Shelf)", or "Game
		// (?)" when the collection name is empty or whitespace.
		await ShowMultiSelectPopup(
			_allBoardGames,
			x => x.Id,
			x =>
				string.IsNullOrWhiteSpace(x.CollectionName) ?
				$"{x.BoardGameName} (?)" :
				$"{x.BoardGameName} ({x.CollectionName})",
			BoardGames,
			"boardgames");
	});

	public CollectionEditViewModel(
		INavigationService navigationService,
		DataRepository dataRepository,
		IEventAggregator eventAggregator,
		global::Controls.UserDialogs.Maui.IUserDialogs userDialogs) : base(navigationService, dataRepository, eventAggregator, userDialogs)
	{
	}

	/// <summary>
	/// Counts in the database rather than using BoardGames, so the text is right even if the popup
	/// was never opened.
	/// </summary>
	private async Task UpdateBoardgamesString()
	{
		var count = await DataRepository.GetCountAsync<BoardGame>(x =>
			x.CollectionId == Item.Id);

		BoardGamesString = $"{count} {AppResources.BoardGames.ToLowerInvariant()}";
	}

	protected override async Task Load(string id)
	{
		await base.Load(id);

		await UpdateBoardgamesString();
	}

	public override void OnNavigatedTo(INavigationParameters parameters)
	{
		base.OnNavigatedTo(parameters);

		// With no parameters there is no popup result to check.
		if (parameters == null || parameters.Count == 0)
			return;

		CheckForSelectedBoardGamesUpdated(parameters);
	}

	bool CheckForSelectedBoardGamesUpdated(INavigationParameters parameters) =>
		CheckForMultSelectUpdated(parameters, "boardgames", _allBoardGames, x => x.Id, async (items) =>
		{
			// Example: old {a, b} and new {b, c} give toAdd [c] and toRemove [a], and b is left
			// alone.
			var oldItems = BoardGames.ToHash(x => x.Id);
			var newItems = items.ToHash(x => x.Id);
			var toAdd = new List<string>();
			var toRemove = new List<string>();

			foreach (var newItem in items)
			{
				if (!oldItems.Contains(newItem.Id))
					toAdd.Add(newItem.Id);
			}

			foreach (var oldItem in BoardGames)
			{
				if (!newItems.Contains(oldItem.Id))
					toRemove.Add(oldItem.Id);
			}

			if (toAdd.Count > 0)
			{
				// An added game moves here from whatever collection it had before.
				await DataRepository.UpdateAsync<BoardGame>(
					x => toAdd.Contains(x.Id),
					item => item.CollectionId = Item.Id);
			}

			if (toRemove.Count > 0)
			{
				// A removed game ends up in no collection at all.
				await DataRepository.UpdateAsync<BoardGame>(
					x => toRemove.Contains(x.Id),
					item => item.CollectionId = null);
			}

			if (toAdd.Count > 0 || toRemove.Count > 0)
			{
				// Commits and notifies only when a change was made.
				await DataRepository.Commit(false);
				await UpdateBoardgamesString();
				PublishEvent<DatabaseRefreshEvent>();
			}
		});

	protected override string Validate(Collection item)
	{
		// Only a null or empty name is rejected; a name of spaces passes.
		if (string.IsNullOrEmpty(item.Name))
			return string.Format(AppResources.IsRequired, AppResources.Name);

		return null;
	}

	protected override async Task Save(Collection item)
	{
		// The event type given here is the one CollectionListViewModel subscribes to, so its row
		// is updated.
		await DataRepository.UpsertAsync<Collection, CollectionSavedEvent>(item);
	}

	protected override async Task Delete(Collection item)
	{
		await DataRepository.DeleteAsync<Collection, CollectionDeletedEvent>(Item);
	}
}
