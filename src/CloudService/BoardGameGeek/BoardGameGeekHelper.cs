/*
 * Fetches board game data from BoardGameGeek in three ways: XML API replies read with
 * XmlSerializer, geekdo JSON replies read with Newtonsoft.Json, and HTML pages parsed with
 * AngleSharp and scraped through CSS selectors. Each public method builds its URL with a private
 * Get...Url helper and then calls GetResponse, directly or through GetDocument. Every request
 * therefore shares the URL-keyed cache, the request headers and the crash reporting in
 * GetResponse. A reply containing "Rate limit exceeded." is never cached. Four methods turn that
 * reply into RateLimitExceededException, while the others hand it to their parser. The paging
 * methods request one page after another and join the results into one list.
 */
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Io;
using Newtonsoft.Json;
using System.Xml.Serialization;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.DetailResultObjects;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.ImageResultObjects;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.UserGameResultObjects;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.UserPlayResultObjects;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.VideoResultObjects;
using Dradavex.MyBoardGameCollection.CloudService.Objects;
using Dradavex.MyBoardGameCollection.Exceptions;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Models.System;
using Dradavex.MyBoardGameCollection.Objects;
using Item = Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.DetailResultObjects.Item;
using Image = Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.ImageResultObjects.Image;

namespace Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek;

/// <summary>
/// Static members only; no instance state is kept between calls, apart from the shared Cache used
/// in GetResponse.
/// </summary>
public class BoardGameGeekHelper
{
    /// <summary>
    /// Sent as the bearer value in the Authorization header of every request that GetResponse
    /// makes.
    /// </summary>
    private const string BoardGameGeekBearerToken = "YOUR_BOARDGAMEGEEK_API_TOKEN";
    private static string GetUserPlaysUrl(string username, int page = 1)
    {
        var url = $"https://api.geekdo.com/xmlapi2/plays?username={username}&page={page}";
        return url;
    }
    /// <summary>
    /// Starts at the given page and keeps going while a page holds exactly 100 plays, which is
    /// taken as a full page. For example, 250 plays come back as 100, 100 and 50, so three requests
    /// are made and the loop stops after the third.
    /// </summary>
    public static async Task<List<Play>> GetUserPlaysAsync(string username, int page = 1)
    {
        var serializer = new XmlSerializer(typeof(Plays));
        var totalPlays = new List<Play>();
        Plays response;
        do
        {
            // Each page URL differs, so each page is cached on its own entry in GetResponse.
            var s = await GetResponse(GetUserPlaysUrl(username, page));
            if (s.Contains("Rate limit exceeded."))
            {
                throw new RateLimitExceededException();
            }

            // A fresh StringReader per page; the serializer itself is built once before the loop
            // and reused.
            response = (Plays)serializer.Deserialize(new StringReader(s));
            // A page without a Play list adds nothing, but the paging test below still reads
            // response.Play.
            if (response?.Play != null)
            {
                totalPlays.AddRange(response.Play);
            }
            page++;
        } while (response != null && response.Play.Count == 100);

        return totalPlays;
    }

    private static string GetRecommendedUrl(string cloudId)
    {
        var url = $"https://api.geekdo.com/api/geekitem/recs?ajax=1&objectid={cloudId}&objecttype=thing&pageid=1";
        return url;
    }
    /// <summary>
    /// Returns null for an empty id without any request. Otherwise the JSON reply is mapped onto
    /// Root and only its recs list is returned.
    /// </summary>
    public static async Task<List<Objects.RecommendedObjects.Rec>> GetRecommendedAsync(string cloudId)
    {
        if (string.IsNullOrEmpty(cloudId))
        {
            return null;
        }

        var s = await GetResponse(GetRecommendedUrl(cloudId));
        if (s.Contains("Rate limit exceeded."))
        {
            throw new RateLimitExceededException();
        }

        var result = JsonConvert.DeserializeObject<Objects.RecommendedObjects.Root>(s);
        return result.recs;
    }

    private static string GetUserGamesUrl(string username, int page = 1)
    {
        var url = $"https://www.boardgamegeek.com/collection/user/{username}?pageID={page}";
        return url;
    }
    /// <summary>
    /// Scrapes the HTML collection pages rather than the XML API, one page per loop pass. Rows
    /// without a linked name are skipped. Paging stops when the page no longer mentions a call for
    /// the next page number.
    /// </summary>
    public static async Task<List<UserGame>> GetUserGamesAsync(string username, int page = 1)
    {
        if (string.IsNullOrEmpty(username))
        {
            return null;
        }

        var userGames = new List<UserGame>();
        do
        {
            var userCollectionDocument = await GetDocument(GetUserGamesUrl(username, page));
            // Every table row is visited, including header rows; rows lacking the name cell are
            // dropped by the null check below.
            var collectionItems = userCollectionDocument.QuerySelectorAll("#collectionitems tr");
            foreach (var collectionItem in collectionItems)
            {
                var collectionObjectNameElement =
                    collectionItem.QuerySelector("td.collection_objectname a");
                if (collectionObjectNameElement == null)
                {
                    continue;
                }

                var gameName = collectionObjectNameElement.TextContent;
                if (string.IsNullOrEmpty(gameName))
                {
                    continue;
                }

                var gameHref = collectionObjectNameElement.Attributes["href"]?.Value;
                // The id is the path segment before the last slash. For href
                // "/boardgame/13/catan", cutting at the last "/" gives "/boardgame/13", and the
                // text after the new last "/" gives "13".
                var cloudId = gameHref.Substring(0, gameHref.LastIndexOf("/", StringComparison.Ordinal));
                cloudId = cloudId.Substring(cloudId.LastIndexOf("/", StringComparison.Ordinal) + 1);

                var userGame = new UserGame
                {
                    Name = gameName,
                    CloudId = cloudId
                };

                // The comment is taken from the child whose id starts with "results_". If several
                // such children exist, the last one wins.
                var collectionCommentElement = collectionItem.QuerySelector("td.collection_comment ");
                foreach (var element in collectionCommentElement.Children)
                {
                    var elementId = element.Attributes.FirstOrDefault(x => x.Name == "id")?.Value;
                    if (!string.IsNullOrEmpty(elementId) && elementId.StartsWith("results_"))
                    {
                        userGame.Comment = element.TextContent?.Trim();
                    }
                }

                // Version texts are appended to the comment with " - " between parts. For example,
                // comment "Great" plus version text "English edition" gives "Great - English
                // edition". With no comment, the version text stands alone.
                var collectionVersionElement = collectionItem.QuerySelector("td.collection_version ");
                foreach (var element in collectionVersionElement.Children)
                {
                    var elementId = element.Attributes.FirstOrDefault(x => x.Name == "id")?.Value;
                    if (!string.IsNullOrEmpty(elementId) && elementId.StartsWith("results_"))
                    {
                        foreach (var innerElement in element.Children)
                        {
                            if (!string.IsNullOrWhiteSpace(innerElement.TextContent))
                            {
                                if (!string.IsNullOrEmpty(userGame.Comment))
                                {
                                    userGame.Comment += " - ";
                                }
                                userGame.Comment += innerElement.TextContent?.Trim();
                            }
                        }
                    }
                }

                // Each child carrying a class attribute becomes one status entry, with the class
                // value as Code and its raw, untrimmed text as Text.
                var collectionStatusElement = collectionItem.QuerySelector("td.collection_status");
                foreach (var element in collectionStatusElement.Children)
                {
                    var elementId = element.Attributes.FirstOrDefault(x => x.Name == "id")?.Value;
                    if (!string.IsNullOrEmpty(elementId) && elementId.StartsWith("results_"))
                    {
                        foreach (var innerElement in element.Children)
                        {
                            var statusCode = innerElement.Attributes
                                .GetNamedItem("class")?.Value;

                            if (!string.IsNullOrEmpty(statusCode))
                            {
                                // Status is added to without being created here, so UserGame must
                                // supply a non-null list.
                                userGame.Status.Add(new UserGameStatus
                                {
                                    Code = statusCode,
                                    Text = innerElement.TextContent
                                });
                            }
                        }
                    }
                }

                userGames.Add(userGame);
            }

            // The next page is requested only if the raw HTML contains the pager call for page +
            // 1, for example "CE_SetPage( 3 );" while on page 2. The spacing must match exactly.
            if (!userCollectionDocument.DocumentElement.OuterHtml.Contains($"CE_SetPage( {(page + 1)} );"))
            {
                break;
            }
            page++;
        } while (true);


        return userGames;
    }

    /// <summary>
    /// Status code strings exposed as public static fields. They are not readonly, so any code can
    /// reassign them.
    /// </summary>
    public static string WantedInTrade = "wanted";
    public static string ForTrade = "fortrade";
    public static string Wishlist = "wishlist";
    public static string Preordered = "preordered";
    public static string WantToPlay = "wanttoplay";
    public static string WantToBuy = "wanttobuy";
    public static string Owned = "owned";
    public static string PreviouslyOwned = "prevowned";

    /// <summary>
    /// Builds the web search URL. Without advanced search it is a plain query on the requested
    /// page; with it, each set filter adds its own encoded query parameter. "%5B" and "%5D" are the
    /// URL-encoded square brackets of array and range keys.
    /// </summary>
    private static string GetSearchViaWebUrl(CloudSearchOptions options)
    {
        if (options.HasAdvancedSearch)
        {
            var sb = new System.Text.StringBuilder($"https://boardgamegeek.com/search/boardgame/page/{options.Page}?action=search&advsearch=1&objecttype=boardgame&B1=Go");
            // In advanced mode the q parameter is left out when the query is empty, unlike the
            // plain URL below, which always sends it.
            if (!string.IsNullOrEmpty(options.Query))
            {
                sb.Append($"&q={options.Query.AsUrlParameter()}");
            }
            // Mechanics and categories share the same propertyids[] key; types go under
            // familyids[]. A null list is treated as empty.
            foreach (var mechanic in options.Mechanics ?? [])
            {
                sb.AppendFormat($"&propertyids%5B%5D={mechanic.CloudId}");
            }
            foreach (var category in options.Categories ?? [])
            {
                sb.AppendFormat($"&propertyids%5B%5D={category.CloudId}");
            }
            foreach (var type in options.Types ?? [])
            {
                sb.AppendFormat($"&familyids%5B%5D={type.CloudId}");
            }
            // MinAge is sent as the maximum of a game's minage range, so it matches games whose
            // minimum age is at most this value.
            if (options.MinAge.HasValue)
            {
                sb.AppendFormat($"&range%5Bminage%5D%5Bmax%5D={options.MinAge}");
            }
            // The same year is sent as both bounds, which limits results to that single
            // publication year.
            if (options.PublishedYear.HasValue)
            {
                sb.AppendFormat($"&range%5Byearpublished%5D%5Bmin%5D={options.PublishedYear}");
                sb.AppendFormat($"&range%5Byearpublished%5D%5Bmax%5D={options.PublishedYear}");
            }
            // MinPlayers bounds the game's maxplayers from below, and MaxPlayers bounds its
            // minplayers from above. A game therefore matches when it can seat a player count
            // inside the requested span.
            if (options.MinPlayers.HasValue)
            {
                sb.AppendFormat($"&range%5Bmaxplayers%5D%5Bmin%5D={options.MinPlayers}");
            }
            if (options.MaxPlayers.HasValue)
            {
                sb.AppendFormat($"&range%5Bminplayers%5D%5Bmax%5D={options.MaxPlayers}");
            }
            if (options.MinPlaytime.HasValue)
            {
                sb.AppendFormat($"&range%5Bleastplaytime%5D%5Bmin%5D={options.MinPlaytime}");
            }
            if (options.MaxPlaytime.HasValue)
            {
                sb.AppendFormat($"&range%5Bplaytime%5D%5Bmax%5D={options.MaxPlaytime}");
            }
            // Setting either weight bound also adds a minimum of 5 on numweights, alongside the
            // given avgweight bounds.
            if (options.MinWeight.HasValue || options.MaxWeight.HasValue)
            {
                sb.AppendFormat($"&range%5Bnumweights%5D%5Bmin%5D=5");
                if (options.MinWeight.HasValue)
                {
                    sb.AppendFormat($"&floatrange%5Bavgweight%5D%5Bmin%5D={options.MinWeight}");
                }
                if (options.MaxWeight.HasValue)
                {
                    sb.AppendFormat($"&floatrange%5Bavgweight%5D%5Bmax%5D={options.MaxWeight}");
                }
            }

            // Default adds no sort parameter; any enum value not listed here throws
            // ArgumentOutOfRangeException.
            switch (options.SortBy)
            {
                case CloudSearchOptions.SortGamesBy.Rank:
                    sb.Append("&sort=rank");
                    break;
                case CloudSearchOptions.SortGamesBy.Title:
                    sb.Append("&sort=title");
                    break;
                case CloudSearchOptions.SortGamesBy.Default:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(options), options.SortBy, "Unsupported sort order.");
            }

            return sb.ToString();
        }

        var url = $"https://boardgamegeek.com/search/boardgame/page/{options.Page}?action=search&objecttype=boardgame&q={options.Query.AsUrlParameter()}&B1=Go";
        return url;
    }
    /// <summary>
    /// Scrapes one search result page. Each row with id "row_" that has a linked name becomes a
    /// SearchResultItem holding the name, thumbnail, absolute URL, id, year and score.
    /// </summary>
    public static async Task<SearchResult> GetSearchViaWeb(CloudSearchOptions options)
    {
        var results = new SearchResult();

        var document = await GetDocument(GetSearchViaWebUrl(options));
        var boardGames = document.QuerySelectorAll("tr#row_");
        foreach (var boardGame in boardGames)
        {
            var gameName = boardGame.QuerySelector("td.collection_objectname a")?.TextContent;
            if (string.IsNullOrEmpty(gameName))
            {
                continue;
            }

            var gameImageUrl =
                boardGame.QuerySelector(".collection_thumbnail a img")
                    ?.Attributes["src"].Value;
            var gameYear =
                boardGame.QuerySelector(
                        "td.collection_objectname span.smallerfont.dull")
                    ?.TextContent;
            var gameBggratings = boardGame
                .QuerySelectorAll("td.collection_bggrating");
            // The second rating cell is read only when the row has at least three rating cells.
            // Otherwise the text is null, TryParse fails and currentRating stays 0.
            var gameName2 = gameBggratings is { Length: > 2 }
                ? gameBggratings?[1].TextContent
                : null;
            // en-US culture is used so that a decimal point parses the same way on any device
            // culture.
            double.TryParse(gameName2?.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out var currentRating);
            var gameHref = boardGame.QuerySelector("td.collection_objectname a")?.Attributes["href"].Value;
            // Both game and expansion prefixes are removed before cutting at the next slash. For
            // example, "/boardgameexpansion/926/catan-seafarers" becomes "926/catan-seafarers" and
            // then "926".
            var gameCloudId = gameHref?.Replace("/boardgame/", "").Replace("/boardgameexpansion/", "");
            if (gameCloudId?.IndexOf("/") is > 0)
            {
                gameCloudId = gameCloudId.Substring(0, gameCloudId.IndexOf("/"));
            }

            var result = new SearchResultItem
            {
                Name = gameName.Trim(),
                ImageUrl = gameImageUrl,
                Url = "https://boardgamegeek.com" + gameHref,
                CloudId = gameCloudId,
                Year = gameYear?.Replace("(", "").Replace(")", ""),
                Score = currentRating > 0 ? Math.Round(currentRating * 10, 0).ToString() : null
            };
            results.Results.Add(result);
        }

        return results;
    }

    private static string GetDetailUrl(List<int> objectIds)
    {
        // The ids are joined with commas into one request. For example, [13, 822] gives
        // "id=13,822".
        var divided = string.Join<int>(",", objectIds);
        var url = $"https://boardgamegeek.com/xmlapi2/thing?id={divided}&stats=1";
        return url;
    }

    private static string GetDetailUrl(int objectId)
    {
        var url = $"https://boardgamegeek.com/xmlapi2/thing?id={objectId}&stats=1";
        return url;
    }
    /// <summary>
    /// Batch lookup; returns the whole deserialized Items and throws RateLimitExceededException on
    /// a rate limit reply.
    /// </summary>
    public static async Task<Items> GetDetail(List<int> objectIds)
    {
        var xmlResult = await GetResponse(GetDetailUrl(objectIds));

        if (xmlResult.Contains("Rate limit exceeded."))
        {
            throw new RateLimitExceededException();
        }

        var serializer = new XmlSerializer(typeof(Items));
        var result = (Items)serializer.Deserialize(new StringReader(xmlResult));

        return result;
    }

    /// <summary>
    /// Single lookup; returns the first item, or null when the reply holds none. Any exception,
    /// including the rate limit one, is logged and then rethrown.
    /// </summary>
    public static async Task<Item> GetDetail(int objectId)
    {
        try
        {
            var xmlResult = await GetResponse(GetDetailUrl(objectId));

            if (xmlResult.Contains("Rate limit exceeded."))
            {
                throw new RateLimitExceededException();
            }

            var serializer = new XmlSerializer(typeof(Items));
            var result = (Items)serializer.Deserialize(new StringReader(xmlResult));
            return result?.Item?.FirstOrDefault();
        }
        catch (Exception ex)
        {
            Helper.LogDebug("**** ERROR **** " + ex.ToString());
            throw;
        }
    }

    private static string GetCommentUrl(int objectId, int pageNumber, int maxResults)
    {
        var url = $"https://boardgamegeek.com/xmlapi2/thing?id={objectId}&comments=1&pagesize={maxResults}&page={pageNumber}";
        return url;
    }
    /// <summary>
    /// Never throws: a reply without comments, or any failure, yields a Comments object with an
    /// empty Comment list, and failures are also reported through SendCrash.
    /// </summary>
    public static async Task<Objects.CommentResultObject.Comments> GetComments(int objectId, int pageNumber, int maxResults)
    {
        try
        {
            var result = await GetResponse(GetCommentUrl(objectId, pageNumber, maxResults));

            var serializer = new XmlSerializer(typeof(Objects.CommentResultObject.Items));
            var comments = ((Objects.CommentResultObject.Items)serializer.Deserialize(new StringReader(result)))?.Item.Comments;
            if (comments == null)
            {
                comments = new Objects.CommentResultObject.Comments
                {
                    Comment = []
                };
            }

            return comments;
        }
        catch (Exception ex)
        {
            AnalyticsHelper.SendCrash(ex);
            return new Objects.CommentResultObject.Comments
            {
                Comment = []
            };
        }
    }
    private static string GetHotUrl()
    {
        var url = $"https://boardgamegeek.com/xmlapi2/hot?type=boardgame";
        return url;
    }
    /// <summary>
    /// A null deserialization result is replaced by an empty Items, so callers always get an object
    /// back.
    /// </summary>
    public static async Task<Objects.HotResultObjects.Items> GetHot()
    {
        var result = await GetResponse(GetHotUrl());

        var serializer = new XmlSerializer(typeof(Objects.HotResultObjects.Items));
        var deserialized = (Objects.HotResultObjects.Items)serializer.Deserialize(new StringReader(result));
        return deserialized ?? new Objects.HotResultObjects.Items();
    }

    private static string GetBestUrl(int page)
    {
        var url = $"https://boardgamegeek.com/browse/boardgame/page/{page}";
        return url;
    }
    /// <summary>
    /// Scrapes one page of the ranked browse list. It follows the same row pattern as
    /// GetSearchViaWeb, but also reads the rank cell, and each item's Url field holds the thumbnail
    /// source.
    /// </summary>
    public static async Task<BestResult> GetBest(int page)
    {
        var results = new BestResult();

        var document = await GetDocument(GetBestUrl(page));
        var boardGames = document.QuerySelectorAll("tr#row_");
        foreach (var boardGame in boardGames)
        {
            var gameName = boardGame.QuerySelector("td.collection_objectname a")?.TextContent;
            if (string.IsNullOrEmpty(gameName))
            {
                continue;
            }

            var gameRank = boardGame.QuerySelector("td.collection_rank")
                ?.TextContent?.Trim();
            var gameImageUrl =
                boardGame.QuerySelector(".collection_thumbnail a img")
                    ?.Attributes["src"].Value;
            var gameYear =
                boardGame.QuerySelector(
                        "td.collection_objectname span")
                    ?.TextContent;
            var gameBggratings = boardGame
                .QuerySelectorAll("td.collection_bggrating");
            var gameName2 = gameBggratings is { Length: > 2 }
                ? gameBggratings?[1].TextContent
                : null;
            double.TryParse(gameName2?.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out var currentRating);
            var gameHref = boardGame.QuerySelector("td.collection_objectname a")
                ?.Attributes["href"].Value;
            // Only the "/boardgame/" prefix is removed here, so an expansion link keeps its longer
            // prefix and the slash cut below takes "" rather than an id.
            var gameCloudId = gameHref?.Replace("/boardgame/", "");
            if (gameCloudId?.IndexOf("/") is > 0)
            {
                gameCloudId = gameCloudId.Substring(0, gameCloudId.IndexOf("/"));
            }

            var result = new BestResultItem
            {
                Rank = gameRank,
                Name = gameName?.Trim(),
                Url = gameImageUrl,
                CloudId = gameCloudId,
                Year = gameYear?.Replace("(", "").Replace(")", ""),
                Score = Math.Round(currentRating * 10, 0).ToString()
            };
            results.Items.Add(result);
        }

        return results;
    }

    private static string GetTopPlayedUrl(DateTime from, DateTime until, int page)
    {
        var url = $"https://boardgamegeek.com/plays/thumbs/subtype/all/start/{from:yyyy-MM-dd}/end/{until:yyyy-MM-dd}/page/{page}";
        return url;
    }
    /// <summary>
    /// Covers the seven days before today up to today, with both ends taken as local-time dates and
    /// formatted yyyy-MM-dd in the URL. Each table cell with a linked name becomes one item.
    /// </summary>
    public static async Task<TopPlayedResult> GetTopPlayed(int page)
    {
        var results = new TopPlayedResult();

        var from = DateTime.Now.AddDays(-7).Date;
        var until = DateTime.Now.Date;
        var document = await GetDocument(GetTopPlayedUrl(from, until, page));
        // Each cell of the plays table is treated as one game; cells without the "div.sf.b" link
        // are skipped.
        var boardGames = document.QuerySelectorAll("table.forum_table td");
        foreach (var boardGame in boardGames)
        {
            var gameName = boardGame.QuerySelector("div.sf.b a")?.TextContent;
            if (string.IsNullOrEmpty(gameName))
            {
                continue;
            }

            var gameImageUrl =
                boardGame.QuerySelector("a img")
                    ?.Attributes["src"].Value;
            var gameHref = boardGame.QuerySelector("div.sf.b a")
                ?.Attributes["href"].Value;
            var gameCloudId = gameHref?.Replace("/boardgame/", "");
            if (gameCloudId?.IndexOf("/") is > 0)
            {
                gameCloudId = gameCloudId.Substring(0, gameCloudId.IndexOf("/"));
            }

            var result = new TopPlayedResultItem
            {
                Name = gameName?.Trim(),
                Url = gameImageUrl,
                CloudId = gameCloudId
            };
            results.Items.Add(result);
        }

        return results;
    }
    private static string GetImagesUrl(int cloudId)
    {
        var url = $"https://api.geekdo.com/api/images?ajax=1&galleries%5B%5D=game&galleries%5B%5D=creative&nosession=1&objectid={cloudId}&objecttype=thing&showcount=17&size=crop100&sort=hot";
        return url;
    }
    /// <summary>
    /// Any deserialization error is reported and logged, and an empty list is returned instead of
    /// throwing. A null images value also yields an empty list.
    /// </summary>
    public static async Task<List<Image>> GetImages(int cloudId)
    {
        var jsonResult = await GetResponse(GetImagesUrl(cloudId));

        try
        {
            var result = JsonConvert.DeserializeObject<Objects.ImageResultObjects.RootObject>(jsonResult);
            return result?.images ?? [];
        }
        catch (Exception ex)
        {
            AnalyticsHelper.SendCrash(ex);
            Helper.LogDebug("**** ERROR **** " + ex.ToString());
            return [];
        }
    }

    private static string GetHonorsUrl(int cloudId)
    {
        var url = $"https://api.geekdo.com/api/geekitem/linkeditems?ajax=1&linkdata_index=boardgamehonor&nosession=1&objectid={cloudId}&objecttype=thing&showcount=50&subtype=boardgamehonor";
        return url;
    }
    /// <summary>
    /// Returns the linked honor items from the JSON reply, or an empty list when items is null.
    /// </summary>
    public static async Task<List<Objects.AwardResultObjects.Item>> GetHonors(int cloudId)
    {
        var jsonResult = await GetResponse(GetHonorsUrl(cloudId));

        var result = JsonConvert.DeserializeObject<Objects.AwardResultObjects.RootObject>(jsonResult);
        return result.items ?? [];
    }

    private static string GetVideosUrl(int cloudId)
    {
        var url = $"https://api.geekdo.com/api/videos?ajax=1&gallery=all&nosession=1&objectid={cloudId}&objecttype=thing&pageid=1&showcount=36&sort=recent";
        return url;
    }
    /// <summary>
    /// Builds the forum link from the id and a slug made by GetFilteredName. For example, id 13 and
    /// name "Catan" give ".../boardgame/13/catan/forums/0".
    /// </summary>
    public static string GetForumUrl(int cloudId, string name)
    {
        var filteredName = GetFilteredName(name);
        return $"https://www.boardgamegeek.com/boardgame/{cloudId}/{filteredName}/forums/0";
    }

    /// <summary>
    /// Turns a name into a slug: lowercase, periods become spaces, leading, trailing and inner
    /// "the", "of" and "a" words are dropped, spaces are collapsed and trimmed, characters other
    /// than a-z, 0-9 and space are removed, and spaces become hyphens. "The Lord of the Rings."
    /// becomes "lord-rings".
    /// </summary>
    private static string GetFilteredName(string name)
    {
        var removables = new[] { "the", "of", "a" };
        name = name.ToLowerInvariant();
        name = name.Replace(".", " ");
        foreach (var removable in removables)
        {
            // Only the word is cut off, so a leading space remains; it is removed later by the
            // collapse and Trim steps.
            if (name.StartsWith(removable + " "))
            {
                name = name.Substring(removable.Length);
            }
            if (name.EndsWith(" " + removable))
            {
                name = name.Substring(0, name.Length - removable.Length);
            }
            // The words are handled in the order "the", "of", "a". A trailing period has already
            // become a space, so a final stop word followed by it is caught by this inner replace
            // rather than by EndsWith.
            name = name.Replace(" " + removable + " ", " ");
        }

        // Repeats until no double spaces remain, because one Replace pass turns three spaces into
        // two.
        while (name.Contains("  "))
        {
            name = name.Replace("  ", " ");
        }
        name = name.Trim();
        var filteredNameBuilder = new System.Text.StringBuilder();
        foreach (var c in name)
        {
            // Letters outside a-z, such as accented ones, and punctuation are dropped rather than
            // transliterated.
            if ('a' <= c && c <= 'z')
            {
                filteredNameBuilder.Append(c);
            }
            else if (c == ' ')
            {
                filteredNameBuilder.Append(' ');
            }
            else if ('0' <= c && c <= '9')
            {
                filteredNameBuilder.Append(c);
            }
        }

        var filteredName = filteredNameBuilder.ToString().Replace(' ', '-');
        return filteredName;
    }

    /// <summary>
    /// Deserializes with an error handler: every error is logged, but only errors on a member named
    /// "user" are marked handled and skipped. Any other error still throws.
    /// </summary>
    public static async Task<List<Video>> GetVideos(int cloudId)
    {
        var jsonResult = await GetResponse(GetVideosUrl(cloudId));

        var settings = new JsonSerializerSettings();
        settings.Error = (sender, args) =>
        {
            Helper.LogDebug($"**** ERROR *** - {args.ErrorContext.Member} - {args.ErrorContext.Error.Message}");

            if (args.ErrorContext.Member != null && ((string)args.ErrorContext.Member).Equals("user", StringComparison.OrdinalIgnoreCase))
            {
                args.ErrorContext.Handled = true;
            }
        };

        var result = JsonConvert.DeserializeObject<Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.VideoResultObjects.RootObject>(jsonResult, settings);
        return result.videos ?? [];
    }

    /// <summary>
    /// Returns null for an empty URL. Otherwise the HTML from GetResponse is loaded into a new
    /// AngleSharp browsing context as in-memory content, with no further fetch.
    /// </summary>
    private static async Task<IDocument> GetDocument(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return null;
        }
        Helper.LogDebug("GetDocument: " + url);
        var html = await GetResponse(url);

        var context = BrowsingContext.New(Configuration.Default);
        var document = await context.OpenAsync(req => req.Content(html));
        return document;
    }

    /// <summary>
    /// Cached text for the exact URL string is returned without any network call. Any exception is
    /// reported with the URL attached, and null is returned instead of throwing.
    /// </summary>
    private static async Task<string> GetResponse(string url, bool forceUtf8 = false)
    {
        if (Cache.Get(url, out var cachedResult))
        {
            return cachedResult;
        }

        Helper.LogDebug("GetResponse: " + url);
        try
        {
            // A new HttpClient is created and disposed for each uncached request.
            using var client = new HttpClient(new ServerAddressHandler());
            client.DefaultRequestHeaders.Add("Accept-Encodig", "gzip, deflate, br");
            client.DefaultRequestHeaders.Add("Authorization", $"Bearer {BoardGameGeekBearerToken}");
            var response = await client.GetAsync(url);
            // When forceUtf8 is set, the body is decoded only if the Content-Type value mentions
            // utf8 or UTF-8; otherwise null is returned and nothing is cached. First throws when
            // the response has no Content-Type header, and that exception ends in the catch below.
            if (forceUtf8)
            {
                var header =
                    response.Content.Headers.First(x => x.Key.Equals("Content-Type"))
                        .Value.First();
                if (header.Contains("utf8") || header.Contains("UTF-8"))
                {
                    var contentData =
                        await response.Content.ReadAsByteArrayAsync();
                    Helper.LogDebug("GetResponse: " + url + " - DONE A");
                    return Cache.Add(url, System.Text.Encoding.UTF8.GetString(contentData));
                }

                Helper.LogDebug("GetResponse: " + url + " - DONE B");
                return null;
            }

            var xmlData = await response.Content.ReadAsByteArrayAsync();
            // Without forceUtf8 the body is always decoded as UTF-8, whatever the header says. It
            // is cached only for a success status and when it is not a rate limit reply.
            var result = System.Text.Encoding.UTF8.GetString(xmlData);
            Helper.LogDebug("GetResponse: " + url + " - DONE C");
            if (!response.IsSuccessStatusCode || result.Contains("Rate limit exceeded."))
            {
                return result;
            }
            return Cache.Add(url, result);
        }
        catch (Exception ex)
        {
            AnalyticsHelper.SendCrash(ex, new Dictionary<string, string>
            {
                {"Url", url}
            });
            return null;
        }
        finally
        {
            // Runs on every path that reaches the try block, including the error path, but not on
            // a cache hit.
            Helper.LogDebug("GetResponse: " + url + " - DONE");
        }
    }
}
