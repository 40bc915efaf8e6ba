/*
 * Lists locations with their name and notes. Handlers for the saved and deleted location events
 * are added in the constructor and removed on dispose, so rows are updated, added or dropped in
 * place. A full query runs on navigation only while the list is empty.
 */
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.LocationList;

namespace Dradavex.MyBoardGameCollection.ViewModels;

public class LocationListViewModel : ListViewModel<LocationForList>
{
    protected override string EditPage => Pages.LocationEdit;
    /// <summary>
    /// Once rows exist, only the event handlers change them.
    /// </summary>
    protected override bool RefreshOnNavigatedTo => Items == null || Items.Count == 0;

    public LocationListViewModel(
        INavigationService navigationService,
        DataRepository dataRepository,
        IEventAggregator eventAggregator) : base(navigationService, dataRepository, eventAggregator)
    {
        SubscribeEvent<LocationSavedEvent, Location>(OnListItemUpdated);
        SubscribeEvent<LocationDeletedEvent, string>(OnListItemDeleted);
    }

    protected override void DisposeViewModel()
    {
        UnsubscribeEvent<LocationSavedEvent, Location>(OnListItemUpdated);
        UnsubscribeEvent<LocationDeletedEvent, string>(OnListItemDeleted);
    }

    void OnListItemUpdated(Location item)
    {
        // The row is created when a new location is saved; name and notes are copied, the same two
        // fields GetItems projects.
        var listItem = GetOrCreateItem(item);
        listItem.Name = item.Name;
        listItem.Notes = item.Notes;
    }

    void OnListItemDeleted(string itemId)
    {
        // Removes the row by the id the deleted event carries.
        DeleteItem(itemId);
    }

    protected async override Task<IEnumerable<LocationForList>> GetItems()
    {
        // Rows hold the id, name and notes, sorted by name.
        return await DataRepository.GetAsync<Location, LocationForList>(
            select: x => new LocationForList
            {
                Id = x.Id,
                Name = x.Name,
                Notes = x.Notes
            },
            orderBy: x => x.Name);
    }
}
