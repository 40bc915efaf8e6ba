/*
 * Edit screen for a person. A name is required, saving upserts the person and publishes
 * PersonSavedEvent, and deleting publishes PersonDeletedEvent so list screens can update. A
 * command opens the person's user page on the web when a username is set.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Controls.UserDialogs.Maui;
using Dradavex.MyBoardGameCollection.CloudService.CleverGamer;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels
{
    public class PersonEditViewModel : EditViewModel<Person>
    {
        public ICommand OpenUsernameOnWebCommand => GetCommand(()
            => OpenUsernameOnWeb());

        public PersonEditViewModel(INavigationService navigationService, DataRepository dataRepository, IEventAggregator eventAggregator, IUserDialogs userDialogs) : base(navigationService, dataRepository, eventAggregator, userDialogs)
        {
        }

        /// <summary>
        /// Returns a formatted "required" message when Name is null or empty, and null when the
        /// person is valid.
        /// </summary>
        protected override string Validate(Person item)
        {
            if (string.IsNullOrEmpty(item.Name))
                return string.Format(AppResources.IsRequired, AppResources.Name);

            return null;
        }

        protected override async Task Save(Person item)
        {
            await DataRepository.UpsertAsync<Person, PersonSavedEvent>(item);
        }

        protected override async Task Delete(Person item)
        {
            await DataRepository.DeleteAsync<Person, PersonDeletedEvent>(Item);
        }

        private void OpenUsernameOnWeb()
        {
            // Does nothing when no username is set. The browser task is discarded, so the command
            // returns without waiting for it.
            if (string.IsNullOrEmpty(Item.MbgcUsername)) return;
            _ = Helper.OpenBrowser(CleverGamerHelper.BuildUserUrl(Item.MbgcUsername));
        }
    }
}
