/*
 * Declares an empty helper class with no members.
 */
namespace Dradavex.MyBoardGameCollection
{
  public class DatabaseHelper
  {
  }
}
