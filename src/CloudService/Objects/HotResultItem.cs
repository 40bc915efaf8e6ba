/*
 * One game in the hot list with its name, year, link, cloud id and a rank held as a string.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class HotResultItem
{
    public string Name { get; set; }
    public string Year { get; set; }
    public string Url { get; set; }
    public string CloudId { get; set; }
    public string Rank { get; set; }
}
