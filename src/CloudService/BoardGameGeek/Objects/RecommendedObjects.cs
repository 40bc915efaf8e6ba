namespace Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.RecommendedObjects;

/// <summary>
/// Games fans of a game also like (api/geekitem/recs): JSON, names as sent.
/// </summary>
public class Root
{
    public List<Rec> recs { get; set; }
}

/// <summary>
/// yearpublished may be empty.
/// </summary>
public class Rec
{
    public RecItem item { get; set; }
    public string description { get; set; }
    public RecImage image { get; set; }
    public string yearpublished { get; set; }
}

public class RecItem
{
    public string id { get; set; }
    public string name { get; set; }
}

public class RecImage
{
    public string src { get; set; }
}
