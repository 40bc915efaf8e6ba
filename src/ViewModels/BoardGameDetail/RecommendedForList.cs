/*
 * List-item entry for a recommended game; unlike BoardGameBase, CloudId here is its own property,
 * not the inherited Id, and Year is an int.
 */
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail
{
    public class RecommendedForList : ForListModel
    {
        public RecommendedForList()
        {
        }

        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public string Description { get; set; }
        public string CloudId { get; set; }
        public int Year { get; set; }
    }
}
