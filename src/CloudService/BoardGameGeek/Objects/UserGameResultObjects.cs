namespace Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.UserGameResultObjects;

/// <summary>
/// One row of a user's collection page.
/// </summary>
public class UserGame
{
    public string Name { get; set; }
    public string CloudId { get; set; }
    public string Comment { get; set; }
    public List<UserGameStatus> Status { get; set; } = [];
}

/// <summary>
/// Code is one of BoardGameGeekHelper's status codes (owned, wishlist, …); Text as shown.
/// </summary>
public class UserGameStatus
{
    public string Code { get; set; }
    public string Text { get; set; }
}
