/*
 * Lists people for selection and editing, loading only Id, Name and Notes, ordered by name. After
 * the first load, the list stays current through saved and deleted events rather than by
 * reloading.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.PersonList;

namespace Dradavex.MyBoardGameCollection.ViewModels
{
    public class PersonListViewModel : ListViewModel<PersonForList>
    {
        protected override string EditPage => Pages.PersonEdit;
        /// <summary>
        /// Reloads only when empty, because the event handlers keep existing rows up to date
        /// between visits.
        /// </summary>
        protected override bool RefreshOnNavigatedTo => Items == null || Items.Count == 0;

        public PersonListViewModel(INavigationService navigationService, DataRepository dataRepository, IEventAggregator eventAggregator) : base(navigationService, dataRepository, eventAggregator)
        {
            SubscribeEvent<PersonSavedEvent, Person>(OnListItemUpdated);
            SubscribeEvent<PersonDeletedEvent, string>(OnListItemDeleted);
        }

        /// <summary>
        /// Must remove the same handlers the constructor added. Otherwise a disposed view model
        /// would keep reacting to save and delete events.
        /// </summary>
        protected override void DisposeViewModel()
        {
            UnsubscribeEvent<PersonSavedEvent, Person>(OnListItemUpdated);
            UnsubscribeEvent<PersonDeletedEvent, string>(OnListItemDeleted);
        }        

        /// <summary>
        /// Gets the matching row or a new one from the base list, then copies only the fields the
        /// list shows.
        /// </summary>
        void OnListItemUpdated(Person item)
        {
            var list = GetOrCreateItem(item);
            list.Name = item.Name;
            list.Notes = item.Notes;
        }

        void OnListItemDeleted(string itemId)
        {
            DeleteItem(itemId);
        }

        /// <summary>
        /// The projection keeps the query to the three list fields, and orderBy sorts the rows by
        /// Name.
        /// </summary>
        protected override async Task<IEnumerable<PersonForList>> GetItems()
        {            
            // Select only necessary fields
            return await DataRepository.GetAsync<Person, PersonForList>(
                o => new PersonForList
                {
                    Id = o.Id,
                    Name = o.Name,
                    Notes = o.Notes
                },
                orderBy: o => o.Name
            );
        }
    }
}
