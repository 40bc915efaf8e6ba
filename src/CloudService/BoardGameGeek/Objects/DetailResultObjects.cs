using System.Xml.Serialization;

namespace Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.DetailResultObjects;

/// <summary>
/// The thing answer (xmlapi2/thing?id=…&amp;stats=1): one item per requested id; unknown ids give
/// no item.
/// </summary>
[XmlRoot("items")]
public class Items
{
    [XmlElement("item")]
    public List<Item> Item { get; set; } = [];
}

/// <summary>
/// One game or expansion (Type "boardgame" or "boardgameexpansion"). Single values are kept as
/// text, as sent.
/// </summary>
public class Item
{
    [XmlAttribute("type")]
    public string Type { get; set; }

    [XmlAttribute("id")]
    public string Id { get; set; }

    [XmlElement("thumbnail")]
    public string Thumbnail { get; set; }

    [XmlElement("image")]
    public string Image { get; set; }

    /// <summary>
    /// Type "primary" is the name, "alternate" the other names.
    /// </summary>
    [XmlElement("name")]
    public List<Name> Name { get; set; } = [];

    [XmlElement("description")]
    public string Description { get; set; }

    [XmlElement("yearpublished")]
    public V Yearpublished { get; set; }

    [XmlElement("minplayers")]
    public V Minplayers { get; set; }

    [XmlElement("maxplayers")]
    public V Maxplayers { get; set; }

    [XmlElement("playingtime")]
    public V Playingtime { get; set; }

    [XmlElement("minplaytime")]
    public V Minplaytime { get; set; }

    [XmlElement("maxplaytime")]
    public V Maxplaytime { get; set; }

    [XmlElement("minage")]
    public V Minage { get; set; }

    [XmlElement("poll")]
    public List<Poll> Poll { get; set; } = [];

    /// <summary>
    /// Type boardgamecategory, boardgamemechanic, boardgamefamily, boardgameexpansion (Inbound
    /// "true" on an expansion: its parent game), boardgamedesigner, boardgameartist,
    /// boardgamepublisher, …
    /// </summary>
    [XmlElement("link")]
    public List<Link> Link { get; set; } = [];

    [XmlElement("statistics")]
    public Statistics Statistics { get; set; }
}

/// <summary>
/// An element that carries only a value attribute.
/// </summary>
public class V
{
    [XmlAttribute("value")]
    public string Value { get; set; }
}

public class Name
{
    [XmlAttribute("type")]
    public string Type { get; set; }

    [XmlAttribute("sortindex")]
    public string Sortindex { get; set; }

    [XmlAttribute("value")]
    public string Value { get; set; }
}

public class Link
{
    [XmlAttribute("type")]
    public string Type { get; set; }

    [XmlAttribute("id")]
    public string Id { get; set; }

    [XmlAttribute("value")]
    public string Value { get; set; }

    [XmlAttribute("inbound")]
    public string Inbound { get; set; }
}

/// <summary>
/// A vote, e.g. Name "language_dependence" whose results have Level 1-5.
/// </summary>
public class Poll
{
    [XmlAttribute("name")]
    public string Name { get; set; }

    [XmlAttribute("title")]
    public string Title { get; set; }

    [XmlAttribute("totalvotes")]
    public string Totalvotes { get; set; }

    [XmlElement("results")]
    public List<Results> Results { get; set; } = [];
}

public class Results
{
    [XmlAttribute("numplayers")]
    public string Numplayers { get; set; }

    [XmlElement("result")]
    public List<Result> Result { get; set; } = [];
}

public class Result
{
    [XmlAttribute("level")]
    public string Level { get; set; }

    [XmlAttribute("value")]
    public string Value { get; set; }

    [XmlAttribute("numvotes")]
    public string Numvotes { get; set; }
}

public class Statistics
{
    [XmlElement("ratings")]
    public Ratings Ratings { get; set; }
}

public class Ratings
{
    [XmlElement("usersrated")]
    public V Usersrated { get; set; }

    /// <summary>
    /// Average rating 1-10 as en-US text, e.g. "7.1".
    /// </summary>
    [XmlElement("average")]
    public V Average { get; set; }

    [XmlElement("bayesaverage")]
    public V Bayesaverage { get; set; }

    [XmlElement("ranks")]
    public Ranks Ranks { get; set; }

    /// <summary>
    /// Weight 1-5 as en-US text, e.g. "2.31".
    /// </summary>
    [XmlElement("averageweight")]
    public V Averageweight { get; set; }
}

public class Ranks
{
    [XmlElement("rank")]
    public List<Rank> Rank { get; set; } = [];
}

/// <summary>
/// Type "subtype" is the overall rank; type "family" ranks carry the game type's cloud id in Id.
/// </summary>
public class Rank
{
    [XmlAttribute("type")]
    public string Type { get; set; }

    [XmlAttribute("id")]
    public string Id { get; set; }

    [XmlAttribute("name")]
    public string Name { get; set; }

    [XmlAttribute("friendlyname")]
    public string Friendlyname { get; set; }

    [XmlAttribute("value")]
    public string Value { get; set; }
}
