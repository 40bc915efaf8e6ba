/*
 * Edits one language: a name is required. Saving and deleting pass the language saved or deleted
 * event type to the repository, and LanguageListViewModel subscribes to those types so its rows
 * follow the change.
 */
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels;

public class LanguageEditViewModel : EditViewModel<Language>
{
    public LanguageEditViewModel(
		INavigationService navigationService,
		DataRepository dataRepository,
		IEventAggregator eventAggregator,
		global::Controls.UserDialogs.Maui.IUserDialogs userDialogs) : base(navigationService, dataRepository, eventAggregator, userDialogs)
    {
    }

    protected override string Validate(Language item)
    {
        // Only a null or empty name fails; whitespace is accepted. The message fills the Name
        // label into the IsRequired format string.
        if (string.IsNullOrEmpty(item.Name))
            return string.Format(AppResources.IsRequired, AppResources.Name);

        return null;
    }

    protected override async Task Save(Language item)
    {
        await DataRepository.UpsertAsync<Language, LanguageSavedEvent>(item);
    }

    protected override async Task Delete(Language item)
    {
        await DataRepository.DeleteAsync<Language, LanguageDeletedEvent>(Item);
    }
}
