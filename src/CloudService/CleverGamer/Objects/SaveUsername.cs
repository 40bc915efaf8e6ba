/*
 * Carries a username with a success flag and an error message.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.CleverGamer.Objects;

public class SaveUsername
{
    public string Username { get; set; }
    public string ErrorMessage { get; set; }
    public bool Success { get; set; }
}
