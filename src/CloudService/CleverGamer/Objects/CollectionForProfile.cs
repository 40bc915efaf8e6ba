/*
 * Holds one collection's id, name and board game count, as listed in a UserProfile.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.CleverGamer.Objects;

public class CollectionForProfile
{
    public string CollectionId { get; set; }
    public string CollectionName { get; set; }
    public int BoardGameCount { get; set; }
}
