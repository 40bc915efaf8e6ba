/*
 * One award by name, itself a Result with its own error message.
 */
using Dradavex.MyBoardGameCollection.CloudService.Objects.Base;

namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class AwardResultItem : Result
{
    public string Name { get; set; }
}
