using System.Xml.Serialization;

namespace Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.HotResultObjects;

/// <summary>
/// The hot list (xmlapi2/hot?type=boardgame).
/// </summary>
[XmlRoot("items")]
public class Items
{
    [XmlElement("item")]
    public List<Item> Item { get; set; } = [];
}

public class Item
{
    [XmlAttribute("id")]
    public string Id { get; set; }

    [XmlAttribute("rank")]
    public string Rank { get; set; }

    [XmlElement("name")]
    public V Name { get; set; }

    [XmlElement("thumbnail")]
    public V Thumbnail { get; set; }

    [XmlElement("yearpublished")]
    public V Yearpublished { get; set; }
}

/// <summary>
/// An element that carries only a value attribute.
/// </summary>
public class V
{
    [XmlAttribute("value")]
    public string Value { get; set; }
}
