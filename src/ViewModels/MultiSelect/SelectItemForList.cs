/*
 * Plain id and text pair for a multi-select list, with no change notification.
 */
namespace Dradavex.MyBoardGameCollection.ViewModels.MultiSelect
{
    public class SelectItemForList
    {
        public string Id { get; set; }
        public string Text { get; set; }
    }
}
