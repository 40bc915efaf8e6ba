/*
 * List item for a language, holding only a Name in the base value store.
 */
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels.LanguageList
{
    public class LanguageForList : ForListModel
    {
        public string Name { get => GetValue<string>(); set => SetValue(value); }
    }
}
