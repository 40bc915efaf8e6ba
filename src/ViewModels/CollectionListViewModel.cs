/*
 * Lists collections as rows built by the repository's board-game-count query. The constructor
 * subscribes to the saved and deleted collection events, and DisposeViewModel unsubscribes the
 * same handlers, so rows follow edits without a reload. A full reload on navigation happens only
 * while the list is empty.
 */
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.CollectionList;

namespace Dradavex.MyBoardGameCollection.ViewModels;

public class CollectionListViewModel : ListViewModel<CollectionForList>
{
    protected override string EditPage => Pages.CollectionEdit;
    /// <summary>
    /// Once items are loaded, the event handlers keep them current instead of a fresh query.
    /// </summary>
    protected override bool RefreshOnNavigatedTo => Items == null || Items.Count == 0;

    public CollectionListViewModel(
        INavigationService navigationService,
        DataRepository dataRepository,
        IEventAggregator eventAggregator) : base(navigationService, dataRepository, eventAggregator)
    {
        SubscribeEvent<CollectionSavedEvent, Collection>(OnListItemUpdated);
        SubscribeEvent<CollectionDeletedEvent, string>(OnListItemDeleted);
    }

    protected override void DisposeViewModel()
    {
        UnsubscribeEvent<CollectionSavedEvent, Collection>(OnListItemUpdated);
        UnsubscribeEvent<CollectionDeletedEvent, string>(OnListItemDeleted);
    }

    void OnListItemUpdated(Collection item)
    {
        // A save can be for a new collection, so the row is looked up or created before its name
        // and description are copied.
        var listItem = GetOrCreateItem(item);
        listItem.Name = item.Name;
        listItem.Description = item.Description;
    }

    void OnListItemDeleted(string itemId)
    {
        // The event carries only the id of the deleted collection.
        DeleteItem(itemId);
    }

    protected override async Task<IEnumerable<CollectionForList>> GetItems()
    {
        return await DataRepository.GetCollectionsWithBoardGameCountInNameAsync();
    }
}
