/*
 * One video linked from a game's detail, with its description, language, address and a date kept
 * as text.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class DetailVideoResult
{
    public string Description { get; set; }
    public string Language { get; set; }
    public string Url { get; set; }
    public string Date { get; set; }
}
