/*
 * Award list reply that inherits the error message and success check from Result.
 */
using Dradavex.MyBoardGameCollection.CloudService.Objects.Base;

namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class AwardResult : Result
{
    public List<AwardResultItem> Items { get; set; } 
}
