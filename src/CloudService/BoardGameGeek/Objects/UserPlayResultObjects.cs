using System.Xml.Serialization;

namespace Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.UserPlayResultObjects;

/// <summary>
/// One page (at most 100) of a user's logged plays (xmlapi2/plays?username=…&amp;page=…). A page
/// without plays gives an empty list.
/// </summary>
[XmlRoot("plays")]
public class Plays
{
    [XmlElement("play")]
    public List<Play> Play { get; set; } = [];
}

/// <summary>
/// Date is "yyyy-MM-dd", Length minutes, Incomplete "0" for a finished game.
/// </summary>
public class Play
{
    [XmlAttribute("id")]
    public string Id { get; set; }

    [XmlAttribute("date")]
    public string Date { get; set; }

    [XmlAttribute("quantity")]
    public string Quantity { get; set; }

    [XmlAttribute("length")]
    public string Length { get; set; }

    [XmlAttribute("incomplete")]
    public string Incomplete { get; set; }

    [XmlAttribute("location")]
    public string Location { get; set; }

    [XmlElement("item")]
    public Item Item { get; set; }

    [XmlElement("comments")]
    public string Comments { get; set; }

    [XmlElement("players")]
    public Players Players { get; set; }
}

/// <summary>
/// The played game; Objectid is its cloud id.
/// </summary>
public class Item
{
    [XmlAttribute("name")]
    public string Name { get; set; }

    [XmlAttribute("objecttype")]
    public string Objecttype { get; set; }

    [XmlAttribute("objectid")]
    public string Objectid { get; set; }
}

public class Players
{
    [XmlElement("player")]
    public List<Player> Player { get; set; } = [];
}

/// <summary>
/// Win is "1" for a winner.
/// </summary>
public class Player
{
    [XmlAttribute("username")]
    public string Username { get; set; }

    [XmlAttribute("name")]
    public string Name { get; set; }

    [XmlAttribute("startposition")]
    public string Startposition { get; set; }

    [XmlAttribute("color")]
    public string Color { get; set; }

    [XmlAttribute("score")]
    public string Score { get; set; }

    [XmlAttribute("win")]
    public string Win { get; set; }
}
