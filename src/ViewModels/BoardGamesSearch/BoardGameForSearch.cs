/*
 * Search result row: BoardGameBase's name, year, color and owned flag, plus image URL, and score,
 * detail URL and rank kept as text.
 */
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.BoardGamesSearch
{
    public class BoardGameForSearch : BoardGameBase
    {
        public BoardGameForSearch()
        {
        }

        public string ImageUrl { get; set; }
        public string Score { get; set; }
        public string DetailUrl { get; set; }
        public string Rank { get; set; }
    }
}
