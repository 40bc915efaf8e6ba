/*
 * Lets view models have the user pick a collection or create one through a name prompt.
 * UserSelectCollection loads collections ordered by name, creates a default one when none exist,
 * puts a lead entry first and shows a single-select popup. The chosen entry then goes through
 * CheckForNew, which prompts for a name, creates the entity and upserts it when its Id is empty.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Maui.Extensions;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Extensions
{
    public static class ViewModelExtensions
    {
        public static async Task<TEntity> CheckForNew<TEntity, TSavedEvent>(this ViewModelBase vm, DataRepository dataRepository, TEntity value, List<TEntity> items, string title, string placeholder, System.Func<string, TEntity> onCreate, System.Action<List<TEntity>>  onReplaceCollection)
            where TEntity : UserEntity
            where TSavedEvent : PubSubEvent<TEntity>, new()
        {
            // Only an entity without an Id is treated as new; a null value, or one that has an Id,
            // is returned unchanged.
            if (value != null && string.IsNullOrEmpty(value.Id))
            {
                // Create the new item
                PromptResult result = await vm.UserDialogs.PromptAsync(new PromptConfig() { Title = title, Placeholder = placeholder });
                // Cancelling the prompt returns null instead of the entry without an Id.
                if (result.Ok)
                {
                    // The assignment replaces value with the created entity before the upsert, so
                    // the caller gets the saved entity; the upsert also receives TSavedEvent as
                    // its event type.
                    await dataRepository.UpsertAsync<TEntity, TSavedEvent>(value = onCreate(result.Text));
                    items?.Add(value);
                    // This is called even when items is null, so the callback must accept null.
                    onReplaceCollection(items);
                }
                else
                    return null;
            }
            return value;
        }

        public static async Task<Collection> UserSelectCollection(this ViewModelBase vm, DataRepository dataRepository)
        {
            // Only Id and Name are loaded, ordered by Name.
            var collections = await dataRepository.GetAsync<Collection>(x => new Collection { Id = x.Id, Name = x.Name }, 
                null,
                orderBy: x => x.Name, 
                false);
            if (collections == null || collections.Count == 0)
            {
                await dataRepository.CreateDefaultCollection();
                collections = await dataRepository.GetAsync<Collection>(x => new Collection { Id = x.Id, Name = x.Name }, 
                null,
                orderBy: x => x.Name, 
                false);
            }
            collections.LeadWith(Models.New.COLLECTION);
            string collectionName = await vm.ShowSingleSelectPopup(Resources.Strings.AppResources.Add_To, collections.Select(x => x.Name).ToArray());
            if (string.IsNullOrEmpty(collectionName))
                return null;
            // Names are matched ignoring case, so if two entries differ only in case, the first
            // one in list order is taken.
            var collection = collections.FirstOrDefault(x => System.String.Equals(collectionName, x.Name, System.StringComparison.OrdinalIgnoreCase));

            collection = await vm.CheckForNew<Collection, CollectionSavedEvent>(dataRepository, collection, collections, Resources.Strings.AppResources.Collection, Resources.Strings.AppResources.Name, (x) => { return new Collection { Name = x };}, (items) => { collections = items; return; });
            if (collection == null)
                return null;
            else
                return collection;
        }
    }
}
