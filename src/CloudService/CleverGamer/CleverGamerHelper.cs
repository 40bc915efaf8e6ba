/*
 * Builds absolute addresses for two fixed site bases and runs a paged image search against one of
 * them. SearchImages reads through Cache keyed by the full request address, so repeating a query
 * and offset skips the network. Any failure comes back as an empty result instead of an exception.
 */
using Newtonsoft.Json;
using System.Net.Http;
using Dradavex.MyBoardGameCollection.CloudService.CleverGamer.Objects;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Objects;

namespace Dradavex.MyBoardGameCollection.CloudService.CleverGamer;

public class CleverGamerHelper
{
    public static string BuildUserUrl(string username)
    {
        // A username that parses as a Guid goes into the query string and anything else into the
        // path, so "gamer42" yields the base address plus "p/gamer42".
        if (Guid.TryParse(username, out _))
            return BuildMbgcUrl("p?" + username);

        return BuildMbgcUrl("p/" + username);
    }

    public static string BuildMbgcUrl(string action)
    {
        return "https://www.collection-site.example/" + action;
    }

    public static string BuildCleverGamerUrl(string action)
    {
        return "https://www.gaming-portal.example/" + action;
    }

    public static async Task<ImageSearchResult> SearchImages(string query, int offset = 0)
    {
        try
        {
            var url = BuildCleverGamerUrl($"api/imagesearch?type=boardgame&query={Helper.EncodeUrlParameter(query)}&offset={offset}");
            if (Cache.Get(url, out string cacheFile))
                return JsonConvert.DeserializeObject<ImageSearchResult>(cacheFile);

            using var client = new HttpClient(new ServerAddressHandler());
            Helper.LogDebug("Call: " + url);
            var response = await client.GetStringAsync(url);
            return JsonConvert.DeserializeObject<ImageSearchResult>(Cache.Add(url, response));
        }
        catch (Exception ex)
        {
            // Network and JSON errors both end here, and the empty result has no images and a
            // NextOffset of 0.
            AnalyticsHelper.SendCrash(ex);
            return new ImageSearchResult();
        }
    }
}
