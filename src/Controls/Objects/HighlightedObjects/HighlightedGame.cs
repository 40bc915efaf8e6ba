/*
 * Describes one featured game: its display texts, a two-letter language code, an action address
 * and type, image and page links, an external game id and an optional start and end date.
 */
namespace Dradavex.MyBoardGameCollection.Controls.Objects.HighlightedObjects;

public class HighlightedGame
{
    public string Title { get; set; }
    public string Subtitle { get; set; }
    public string LanguageTwoLetterCode { get; set; }
    public string ActionUrl { get; set; }
    public string ActionType { get; set; }
    public string ImageUrl { get; set; }
    public string Url { get; set; }
    public string BoardGameGeekId { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
}
