/*
 * One ranked game with its link and cloud id, where rank, year and score are held as strings.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class BestResultItem
{
    public string Rank { get; set; }
    public string Name { get; set; }
    public string Year { get; set; }
    public string Url { get; set; }
    public string CloudId { get; set; }
    public string Score { get; set; }
}
