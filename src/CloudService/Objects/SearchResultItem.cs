/*
 * One search hit with its name, year, cloud id, image address, score as text and a link.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class SearchResultItem
{
    public string Name { get; set; }
    public string Year { get; set; }
    public string CloudId { get; set; }
    public string ImageUrl { get; set; }
    public string Score { get; set; }
    public string Url { get; set; }
}
