namespace Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.VideoResultObjects;

/// <summary>
/// A game's videos (api/videos): JSON, names as sent.
/// </summary>
public class RootObject
{
    public List<Video> videos { get; set; }
}

/// <summary>
/// duration is ISO 8601 ("PT1H2M3S"), extvideoid the YouTube id.
/// </summary>
public class Video
{
    public string title { get; set; }
    public string duration { get; set; }
    public string language { get; set; }
    public string extvideoid { get; set; }
    public Images images { get; set; }
    public object user { get; set; }
}

public class Images
{
    public string square { get; set; }
    public string thumb { get; set; }
}
