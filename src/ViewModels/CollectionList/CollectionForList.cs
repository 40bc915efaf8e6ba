/*
 * List item for a user collection, with Name and Description kept in the base class's value store,
 * plus two projections that build an item from a Collection model.
 */
using System.Linq.Expressions;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels.CollectionList
{
    public class CollectionForList : ForListModel
    {
        #region props

        public string Name { get => GetValue<string>(); set => SetValue(value); }
        public string Description { get => GetValue<string>(); set => SetValue(value); }

        #endregion

        #region Converting

        /// <summary>
        /// Kept as an Expression rather than a compiled delegate, so it can be passed to
        /// IQueryable.Select; it copies Id, Name and Description.
        /// </summary>
        public static Expression<Func<Collection, CollectionForList>> SELECTOR_NAME_DESCRIPTION = x => new CollectionForList
        {
            Id = x.Id,
            Name = x.Name,
            Description = x.Description
        };

        /// <summary>
        /// The same projection without Description, which is left unassigned.
        /// </summary>
        public static Expression<Func<Collection, CollectionForList>> SELECTOR_NAME = x => new CollectionForList
        {
            Id = x.Id,
            Name = x.Name
        };
        #endregion
    }
}
