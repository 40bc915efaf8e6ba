/*
 * Row in the tool list: Type selects which page ToolListViewModel opens, while Name and
 * Description hold display text.
 */
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels.ToolList;

public class ToolForList : ForListModel
{
    public Types Type { get; set; }
    public string? Name { get; set; }
    public string? Description { get; set; }

    public enum Types
    {
        HealthPointOrResourceTracker,
        Dice
    }
}
