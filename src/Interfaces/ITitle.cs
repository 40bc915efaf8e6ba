/*
 * Exposes a title text and a settable callback that takes the new title.
 */
namespace Dradavex.MyBoardGameCollection.Interfaces;

public interface ITitle
{
    string Title { get; }
    Action<string> OnTitleUpdated { get; set; }
}
