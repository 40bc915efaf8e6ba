using Dradavex.MyBoardGameCollection.CloudService.BoardGameAtlas.Objects;
using Dradavex.MyBoardGameCollection.Extensions;
using Newtonsoft.Json.Linq;

namespace Dradavex.MyBoardGameCollection.CloudService.BoardGameAtlas;

/// <summary>
/// Reddit posts about a game from the Board Game Atlas service (now closed; the replacement server
/// answers in its place), read from {"posts":[{"title","body","url"}]}.
/// </summary>
public static class BoardGameAtlasHelper
{
    /// <summary>
    /// Page is 1-based. Returns null when the request or its answer fails.
    /// </summary>
    public static async Task<IEnumerable<RedditPost>> GetRedditPostsByGameName(string name, int page, int maxResults)
    {
        try
        {
            var url = $"https://api.boardgameatlas.com/api/search/reddit?name={name.AsUrlParameter()}&skip={(page - 1) * maxResults}&limit={maxResults}";
            using var client = new HttpClient(new ServerAddressHandler());
            var json = await client.GetStringAsync(url);
            return JObject.Parse(json)["posts"]?.ToObject<List<RedditPost>>();
        }
        catch (Exception)
        {
            return null;
        }
    }
}
