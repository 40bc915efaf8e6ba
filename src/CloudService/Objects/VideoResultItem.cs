/*
 * One video with its title, id, large and thumbnail image addresses, language and a duration kept
 * as text.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class VideoResultItem
{
    public string Title { get; set; }
    public string VideoId { get; set; }
    public string VideoImageUrl { get; set; }
    public string VideoImageUrlThumb { get; set; }
    public string Language { get; set; }
    public string Duration { get; set; }
}
