/*
 * List-row model carrying a plain Id that raises no change notification.
 */
namespace Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

public class ForListModel : ModelBase
{ 
    public string Id { get; set; }
}
