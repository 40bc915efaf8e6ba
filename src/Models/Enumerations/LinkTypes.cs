/*
 * Kinds of link a game can hold: tag, category, mechanic or type.
 */
namespace Dradavex.MyBoardGameCollection.Models.Enumerations;

public enum LinkTypes
{
    Tag = 0,
    Category = 1,
    Mechanic = 2,
    Type = 3,
}
