/*
 * List row for a tag that exposes Name and Description through the base value accessors; its Id is
 * inherited.
 */
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels.TagList;

public class TagForList: ForListModel
{
    public string? Name
    {
        get => GetValue<string?>();
        set => SetValue(value);
    }
    
    public string? Description
    {
        get => GetValue<string?>();
        set => SetValue(value);
    }
}
