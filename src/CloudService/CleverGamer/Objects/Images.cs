/*
 * Named list type for the images array of a search reply.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.CleverGamer.Objects;

public class Images : List<Image>
{
}
