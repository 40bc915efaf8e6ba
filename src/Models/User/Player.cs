/*
 * User entity with a name and notes and no table attribute; ToString returns the name.
 */
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Models.User;

public class Player : UserEntity
{
    public string? Name { get; set; }
    public string? Notes { get; set; }

    public override string ToString() => Name;
}
