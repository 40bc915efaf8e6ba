/*
 * Actions named as premium, such as image search and sorting a list.
 */
namespace Dradavex.MyBoardGameCollection.Objects.Enumerations;

public enum PremiumActions
{
    TrackingViewMoreThenTwo,
    ImageSearch,
    FastJump,
    SortList,
}
