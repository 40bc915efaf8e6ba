/*
 * Holds a user's id, username, share address and the collections listed for that user.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.CleverGamer.Objects;

public class UserProfile
{
    public string UserId { get; set; }
    public string Username { get; set; }
    public string ShareUrl { get; set; }
    public List<CollectionForProfile> Collections { get; set; }
}
