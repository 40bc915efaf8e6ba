/*
 * Adds a UserId string to the timestamped entity base.
 */
namespace Dradavex.MyBoardGameCollection.Models.Base;

public class UserEntity : SaveableEntity
{
    public string? UserId { get; set; }
}
