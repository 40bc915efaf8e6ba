/*
 * One most-played game with its name, link and cloud id.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class TopPlayedResultItem
{
    public string Name { get; set; }
    public string Url { get; set; }
    public string CloudId { get; set; }
}
