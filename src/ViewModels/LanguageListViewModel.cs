/*
 * Lists languages by name. Subscribing to the saved and deleted language events in the
 * constructor, and unsubscribing the same handlers on dispose, updates rows in place. A full query
 * runs on navigation only while the list is empty.
 */
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.LanguageList;

namespace Dradavex.MyBoardGameCollection.ViewModels;

public class LanguageListViewModel : ListViewModel<LanguageForList>
{
    protected override string EditPage => Pages.LanguageEdit;
    /// <summary>
    /// A non-empty list is left to the event handlers instead of being reloaded.
    /// </summary>
    protected override bool RefreshOnNavigatedTo => Items == null || Items.Count == 0;

    public LanguageListViewModel(
        INavigationService navigationService,
        DataRepository dataRepository,
        IEventAggregator eventAggregator) : base(navigationService, dataRepository, eventAggregator)
    {
        SubscribeEvent<LanguageSavedEvent, Language>(OnListItemUpdated);
        SubscribeEvent<LanguageDeletedEvent, string>(OnListItemDeleted);
    }

    protected override void DisposeViewModel()
    {
        UnsubscribeEvent<LanguageSavedEvent, Language>(OnListItemUpdated);
        UnsubscribeEvent<LanguageDeletedEvent, string>(OnListItemDeleted);
    }

    void OnListItemUpdated(Language item)
    {
        // A save may add a new language, so the row is created if it is missing; only the name is
        // copied because a row holds just Id and Name.
        var listItem = GetOrCreateItem(item);
        listItem.Name = item.Name;
    }

    void OnListItemDeleted(string itemId)
    {
        DeleteItem(itemId);
    }

    protected async override Task<IEnumerable<LanguageForList>> GetItems()
    {
        // Maps each language to a row with its id and name, sorted by name.
        return await DataRepository.GetAsync<Language, LanguageForList>(
            select: x => new LanguageForList
            {
                Id = x.Id,
                Name = x.Name
            },
            orderBy: x => x.Name);
    }
}
