/*
 * Named list type that holds featured games.
 */
namespace Dradavex.MyBoardGameCollection.Controls.Objects.HighlightedObjects;

public class HighlightedGames : List<HighlightedGame>
{
    
}
