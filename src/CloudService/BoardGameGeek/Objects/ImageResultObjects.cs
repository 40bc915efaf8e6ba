namespace Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.ImageResultObjects;

/// <summary>
/// A game's image gallery (api/images): JSON, names as sent.
/// </summary>
public class RootObject
{
    public List<Image> images { get; set; }
}

/// <summary>
/// imageurl is the small (crop100) picture, imageurl_lg the large one.
/// </summary>
public class Image
{
    public string imageid { get; set; }
    public string caption { get; set; }
    public string imageurl { get; set; }
    public string imageurl_lg { get; set; }
    public string href { get; set; }
}
