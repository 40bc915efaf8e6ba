/*
 * Lists tags sorted by name and keeps the list current through events: a saved tag updates or adds
 * its row, and a deleted tag id removes one. Subscriptions are made in the constructor and
 * released in DisposeViewModel. A reload on navigation happens only while the list is null or
 * empty.
 */
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;
using Dradavex.MyBoardGameCollection.ViewModels.TagList;

namespace Dradavex.MyBoardGameCollection.ViewModels;

public class TagListViewModel : ListViewModel<TagForList>
{
    protected override string EditPage => Pages.TagEdit;
    protected override bool RefreshOnNavigatedTo => Items == null || Items.Count == 0;

    public TagListViewModel(INavigationService navigationService, DataRepository dataRepository, IEventAggregator eventAggregator)
        : base(navigationService: navigationService, dataRepository: dataRepository, eventAggregator: eventAggregator)
    {
        SubscribeEvent<TagSavedEvent, Tag>(OnListItemUpdated);
        SubscribeEvent<TagDeletedEvent, string>(OnListItemDeleted);
    }

    protected override void DisposeViewModel()
    {
        UnsubscribeEvent<TagSavedEvent, Tag>(OnListItemUpdated);
        UnsubscribeEvent<TagDeletedEvent, string>(OnListItemDeleted);
    }

    private void OnListItemUpdated(Tag item)
    {
        // Only Name and Description are copied onto the row from GetOrCreateItem; other Tag fields
        // do not appear in the list.
        var tagForList = GetOrCreateItem(item);
        tagForList.Name = item.Name;
        tagForList.Description = item.Description;

    }

    private void OnListItemDeleted(string itemId)
    {
        DeleteItem(itemId);
    }

    protected override async Task<IEnumerable<TagForList>> GetItems()
    {
        // Projects each stored Tag to a row holding only Id, Name and Description, ordered by
        // Name.
        return await DataRepository.GetAsync<Tag, TagForList>(
            select: x => new TagForList
            {
                Id = x.Id,
                Name = x.Name,
                Description = x.Description
            },
            orderBy: x => x.Name);
    }
}
