using System.Xml.Serialization;

namespace Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.CommentResultObject;

/// <summary>
/// The thing answer with comments=1: one item holding one page of comments.
/// </summary>
[XmlRoot("items")]
public class Items
{
    [XmlElement("item")]
    public Item Item { get; set; }
}

public class Item
{
    [XmlElement("comments")]
    public Comments Comments { get; set; }
}

public class Comments
{
    [XmlAttribute("page")]
    public int Page { get; set; }

    [XmlAttribute("totalitems")]
    public int Totalitems { get; set; }

    [XmlElement("comment")]
    public List<Comment> Comment { get; set; } = [];
}

/// <summary>
/// Rating is "N/A" when the user gave none.
/// </summary>
public class Comment
{
    [XmlAttribute("username")]
    public string Username { get; set; }

    [XmlAttribute("rating")]
    public string Rating { get; set; }

    [XmlAttribute("value")]
    public string Value { get; set; }
}
