namespace Dradavex.MyBoardGameCollection.CloudService.BoardGameAtlas.Objects;

/// <summary>
/// One forum post about a game.
/// </summary>
public class RedditPost
{
    public string Title { get; set; }
    public string Body { get; set; }
    public string Url { get; set; }
}
