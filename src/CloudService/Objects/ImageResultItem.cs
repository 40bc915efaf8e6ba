/*
 * One image with a title, a code, and large and small image addresses.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class ImageResultItem
{
    public string Title { get; set; }
    public string Code { get; set; }
    public string ImageUrlLarge { get; set; }
    public string ImageUrlSmall { get; set; }
}
