/*
 * Sort orders for a list, each name ending with its direction.
 */
namespace Dradavex.MyBoardGameCollection.Models.Enumerations;

public enum SortBy
{
    Name_Asc = 0,
    Complexity_Asc,
    PurchasedOn_Desc,
    Score_Desc,
    Year_Desc,
}
