/*
 * List item for a person with Name and Notes; ToString returns Name, so a control that shows an
 * object through its string displays the name.
 */
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels.PersonList
{
    public class PersonForList : ForListModel
    {
        public string Name { get => GetValue<string>(); set => SetValue(value); }
        public string Notes { get => GetValue<string>(); set => SetValue(value); }

        public override string ToString() => Name;
    }
}
