/*
 * List item for a location, with a Name and free-form Notes both kept in the base class's value
 * store.
 */
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels.LocationList
{
    public class LocationForList : ForListModel
    {
        public string Name { get => GetValue<string>(); set => SetValue(value); }
        public string Notes { get => GetValue<string>(); set => SetValue(value); }
    }
}
