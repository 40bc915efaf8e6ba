namespace Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.AwardResultObjects;

/// <summary>
/// A game's honors (api/geekitem/linkeditems): JSON, names as sent.
/// </summary>
public class RootObject
{
    public List<Item> items { get; set; }
}

/// <summary>
/// No member of an honor is read.
/// </summary>
public class Item
{
}
