/*
 * Edits one location: a name is required. Saving and deleting pass the location saved or deleted
 * event type to the repository, so LocationListViewModel can update its rows.
 */
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels;

public class LocationEditViewModel : EditViewModel<Location>
{
	public LocationEditViewModel(
		INavigationService navigationService,
		DataRepository dataRepository,
		IEventAggregator eventAggregator,
		global::Controls.UserDialogs.Maui.IUserDialogs userDialogs) : base(navigationService, dataRepository, eventAggregator, userDialogs)
	{
	}

	protected override string Validate(Location item)
	{
		// Only a null or empty name gives a message; a name of spaces passes.
		if (string.IsNullOrEmpty(item.Name))
			return string.Format(AppResources.IsRequired, AppResources.Name);

		return null;
	}

	protected override async Task Save(Location item)
	{
		await DataRepository.UpsertAsync<Location, LocationSavedEvent>(item);
	}

	protected override async Task Delete(Location item)
	{
		await DataRepository.DeleteAsync<Location, LocationDeletedEvent>(Item);
	}
}
