/*
 * Shared base for replies, where IsSuccess is true exactly when ErrorMessage is null or empty.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.Objects.Base;

public class Result
{
    public string ErrorMessage { get; set; }
    public bool IsSuccess => string.IsNullOrEmpty(ErrorMessage);
}
