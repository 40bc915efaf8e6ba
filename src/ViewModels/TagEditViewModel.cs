/*
 * Edits a Tag through the shared EditViewModel flow. Validate rejects a tag whose Name is null or
 * empty with a localized is-required message and returns null otherwise. Save upserts through
 * DataRepository with TagSavedEvent as the event type. Delete goes through
 * DataRepository.DeleteAsync with TagDeletedEvent.
 */
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui.Extensions;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels;

public class TagEditViewModel : EditViewModel<Tag>
{
    public TagEditViewModel(INavigationService navigationService, DataRepository dataRepository,
        IEventAggregator eventAggregator, global::Controls.UserDialogs.Maui.IUserDialogs userDialogs) : base(navigationService, dataRepository, eventAggregator, userDialogs)
    {
    }

    protected override string Validate(Tag item)
    {
        if (string.IsNullOrEmpty(item.Name))
        {
            // Null means valid. A whitespace-only name passes, since only null or empty is
            // checked.
            return string.Format(AppResources.IsRequired, AppResources.Name);
        }

        return null;
    }

    protected override async Task Save(Tag item)
    {
        await DataRepository.UpsertAsync<Tag, TagSavedEvent>(item);
    }

    protected override async Task Delete(Tag item)
    {
        await DataRepository.DeleteAsync<Tag, TagDeletedEvent>(Item);
    }
}
