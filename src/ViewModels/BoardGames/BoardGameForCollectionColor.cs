/*
 * Game entry paired with a display color; though it derives from ModelBase, all four values are
 * plain auto-properties, so changing them raises no notification.
 */
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using MColor = Microsoft.Maui.Graphics.Color;

namespace Dradavex.MyBoardGameCollection.ViewModels.BoardGames
{
    public class BoardGameForCollectionColor : ModelBase
    {
        public BoardGameForCollectionColor()
        {
        }

        public string Name { get; set; }
        public MColor Background { get; set; }
        public int PublishedYear { get; set; }
        public string CloudId { get; set; }
    }
}
