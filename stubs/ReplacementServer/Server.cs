// Stands in for the outside servers the app calls: BoardGameGeek (XML API thing/hot/plays, the HTML
// search, browse, most-played and collection pages, the geekdo JSON recs/images/videos/honors), the
// barcode and image-search APIs, the highlighted-games JSON file and the Reddit-posts source. Every
// answer is built from DataSet by the request. The app reaches it when REPLACEMENT_SERVER_URL holds
// its address (see CloudService/ServerAddressHandler).
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace ReplacementServer;

public sealed class Server : IDisposable
{
    private const string TermsOfUse = "https://boardgamegeek.com/xmlapi/termsofuse";
    private const int SearchPageSize = 50, BrowsePageSize = 100, PlaysPageSize = 100, MostPlayedPageSize = 30, CollectionPageSize = 5, ImagePageSize = 10;
    private static readonly CultureInfo Us = CultureInfo.InvariantCulture;

    private readonly WebApplication _app;
    private readonly object _lock = new();

    public DataSet Data { get; } = new();

    /// <summary>Base address, e.g. http://127.0.0.1:5005.</summary>
    public string Url { get; }

    private Server(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port));
        _app = builder.Build();
        Map(_app);
        _app.StartAsync().GetAwaiter().GetResult();
        Url = _app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First().TrimEnd('/');
    }

    /// <summary>Starts on 127.0.0.1; port 0 takes a free one.</summary>
    public static Server Start(int port = 0) => new(port);

    public void Dispose() => _app.StopAsync().GetAwaiter().GetResult();

    public static void Main(string[] args)
    {
        using var server = Start(args.Length > 0 ? int.Parse(args[0]) : 5005);
        Console.WriteLine($"Listening on {server.Url}. Start the app with REPLACEMENT_SERVER_URL={server.Url}. Enter or end of input stops.");
        Console.ReadLine();
    }

    private void Map(WebApplication app)
    {
        app.MapGet("/xmlapi2/thing", Thing);
        // The hot list holds the games whose Hot value is above zero, in that order. The API's
        // type parameter is not read.
        app.MapGet("/xmlapi2/hot", ctx => Xml(ctx, new XElement("items", new XAttribute("termsofuse", TermsOfUse),
            Data.Games.Where(g => g.Hot > 0).OrderBy(g => g.Hot).Select(g => new XElement("item", new XAttribute("id", g.Id), new XAttribute("rank", g.Hot),
                V("thumbnail", ImageUrl(ctx, g.Id, "thumb")), V("name", g.Name), V("yearpublished", g.Year))))));
        app.MapGet("/xmlapi2/plays", UserPlays);
        app.MapGet("/api/geekitem/recs", ctx => Json(ctx, new
        {
            recs = (Game(ctx)?.Recommended ?? []).Select(Data.Find).Select(r => new
            {
                item = new { id = r.Id.ToString(), name = r.Name },
                description = r.Description,
                image = new { src = ImageUrl(ctx, r.Id, "thumb") },
                yearpublished = r.Year.ToString()
            })
        }));
        app.MapGet("/api/images", ctx => Json(ctx, new
        {
            images = (Game(ctx)?.Images ?? []).Select(i => new
            {
                imageid = i.ImageId.ToString(),
                caption = i.Caption,
                imageurl = ImageUrl(ctx, i.ImageId, "crop100"),
                imageurl_lg = ImageUrl(ctx, i.ImageId, "large"),
                href = $"/image/{i.ImageId}/{Game(ctx).Slug}"
            })
        }));
        app.MapGet("/api/videos", ctx => Json(ctx, new
        {
            videos = (Game(ctx)?.Videos ?? []).Select(v => new
            {
                title = v.Title,
                duration = v.Duration,
                language = v.Language,
                extvideoid = v.YouTubeId,
                images = new { square = ImageUrl(ctx, Game(ctx).Id, "video-" + v.YouTubeId), thumb = ImageUrl(ctx, Game(ctx).Id, "video-thumb-" + v.YouTubeId) },
                user = new { username = v.User }
            })
        }));
        app.MapGet("/api/geekitem/linkeditems", ctx => Json(ctx, new
        {
            items = (Game(ctx)?.Awards ?? []).Select(a => new { name = a })
        }));
        app.MapGet("/search/boardgame/page/{page:int}", (HttpContext ctx, int page) => Html(ctx, Rows(ctx, Search(ctx.Request.Query), page, SearchPageSize, false)));
        app.MapGet("/browse/boardgame/page/{page:int}", (HttpContext ctx, int page) => Html(ctx, Rows(ctx, Ranked(), page, BrowsePageSize, true)));
        app.MapGet("/plays/thumbs/subtype/all/start/{start}/end/{end}/page/{page:int}", MostPlayed);
        app.MapGet("/collection/user/{username}", UserCollection);
        app.MapGet("/api/barcode/{barcode}", (HttpContext ctx, string barcode) =>
        {
            string name;
            lock (_lock) Data.Barcodes.TryGetValue(barcode, out name);
            ctx.Response.StatusCode = name == null ? 404 : 200;
            return Json(ctx, new Dictionary<string, object>
            {
                ["barcode"] = barcode, ["game_name"] = name, ["platform_name"] = null, ["igdb_id_platform"] = 0, ["igdb_id_game"] = 0,
                ["error"] = name == null ? "Barcode not found" : null
            });
        });
        app.MapPost("/api/barcode", async ctx =>
        {
            using var body = await JsonDocument.ParseAsync(ctx.Request.Body);
            var barcode = body.RootElement.GetProperty("Barcode").GetString();
            var name = body.RootElement.GetProperty("Name").GetString();
            if (string.IsNullOrEmpty(barcode) || string.IsNullOrEmpty(name))
            {
                ctx.Response.StatusCode = 400;
                return;
            }
            lock (_lock) Data.Barcodes[barcode] = name;
            await Json(ctx, new { success = true });
        });
        app.MapGet("/api/imagesearch", ImageSearch);
        app.MapGet("/mbgc/highlighted.json", ctx => Json(ctx, Data.Highlights.Select(h => new
        {
            h.Title, h.Subtitle, h.LanguageTwoLetterCode,
            ActionUrl = $"{Base(ctx)}/mbgc/highlighted/{h.GameId}/action", h.ActionType,
            ImageUrl = ImageUrl(ctx, h.GameId, "large"),
            Url = "https://boardgamegeek.com" + Data.Find(h.GameId).Path,
            BoardGameGeekId = h.GameId.ToString(),
            StartDate = DateTime.Today.AddDays(-1), EndDate = DateTime.Today.AddDays(30)
        })));
        app.MapMethods("/mbgc/highlighted/{id:int}/action", ["GET", "POST"], (int id) => Data.Find(id) == null ? Results.NotFound() : Results.Ok());
        app.MapGet("/api/search/reddit", ctx =>
        {
            var q = ctx.Request.Query;
            var posts = Data.Games.Where(g => g.Matches(q["name"])).SelectMany(g => g.Posts)
                .Skip(Int(q["skip"]) ?? 0).Take(Int(q["limit"]) ?? 25);
            return Json(ctx, new { posts = posts.Select(p => new { title = p.Title, body = p.Body, url = p.Url }) });
        });
        app.MapGet("/img/{id:int}/{kind}.png", () => Results.Bytes(Png, "image/png"));
    }

    // 1x1 grey PNG for every image address the data hands out.
    private static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNoAAAAggCBd81ytgAAAABJRU5ErkJggg==");

    /// <summary>
    /// Only the id, comments, page and pagesize query values are read. Every item carries its
    /// statistics block even without stats=1, which the BoardGameGeek XML API requires before it
    /// sends statistics, and no type filter is applied to the ids.
    /// </summary>
    private Task Thing(HttpContext ctx)
    {
        var q = ctx.Request.Query;
        var games = q["id"].ToString().Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Select(id => int.TryParse(id, out var i) ? Data.Find(i) : null).Where(g => g != null);
        var withComments = q["comments"] == "1";
        var pageSize = Math.Clamp(Int(q["pagesize"]) ?? 100, 1, 100);
        var page = Math.Max(Int(q["page"]) ?? 1, 1);
        return Xml(ctx, new XElement("items", new XAttribute("termsofuse", TermsOfUse), games.Select(g =>
        {
            var item = ThingItem(ctx, g);
            if (withComments)
            {
                item.Add(new XElement("comments", new XAttribute("page", page), new XAttribute("totalitems", g.Comments.Length),
                    g.Comments.Skip((page - 1) * pageSize).Take(pageSize).Select(c => new XElement("comment",
                        new XAttribute("username", c.Username), new XAttribute("rating", c.Rating), new XAttribute("value", c.Text)))));
            }
            return item;
        })));
    }

    /// <summary>
    /// These figures are not BoardGameGeek's. The bayesaverage is the plain average less 0.5, not a
    /// Bayesian average. Ranks come from Ranked, ordered by plain average and then by number of
    /// raters. The language-dependence poll always reports ten votes, all on the game's one level.
    /// </summary>
    private XElement ThingItem(HttpContext ctx, Game g)
    {
        string[] levels = ["No necessary in-game text", "Some necessary text - easily memorized or small crib sheet", "Moderate in-game text - needs crib sheet or paste ups", "Extensive use of text - massive conversion needed to be playable", "Unplayable in another language"];
        return new XElement("item", new XAttribute("type", g.Type), new XAttribute("id", g.Id),
            new XElement("thumbnail", ImageUrl(ctx, g.Id, "thumb")),
            new XElement("image", ImageUrl(ctx, g.Id, "large")),
            Name("primary", g.Name), g.AlternateNames.Select(n => Name("alternate", n)),
            new XElement("description", g.Description),
            V("yearpublished", g.Year), V("minplayers", g.MinPlayers), V("maxplayers", g.MaxPlayers),
            V("playingtime", g.PlayingTime), V("minplaytime", g.MinPlaytime), V("maxplaytime", g.MaxPlaytime), V("minage", g.MinAge),
            new XElement("poll", new XAttribute("name", "language_dependence"), new XAttribute("title", "Language Dependence"), new XAttribute("totalvotes", 10),
                new XElement("results", levels.Select((text, i) => new XElement("result", new XAttribute("level", i + 1), new XAttribute("value", text),
                    new XAttribute("numvotes", i + 1 == g.LanguageDependence ? 10 : 0))))),
            g.Links.Select(l => new XElement("link", new XAttribute("type", l.Type), new XAttribute("id", l.Id), new XAttribute("value", l.Value),
                l.Inbound ? new XAttribute("inbound", "true") : null)),
            new XElement("statistics", new XAttribute("page", 1), new XElement("ratings",
                V("usersrated", g.UsersRated), V("average", g.Average.ToString(Us)), V("bayesaverage", (g.Average - 0.5).ToString(Us)),
                new XElement("ranks",
                    new XElement("rank", new XAttribute("type", "subtype"), new XAttribute("id", 1), new XAttribute("name", "boardgame"),
                        new XAttribute("friendlyname", "Board Game Rank"), new XAttribute("value", g.Type == "boardgame" ? Ranked().IndexOf(g) + 1 : "Not Ranked")),
                    g.Families.Select(f => new XElement("rank", new XAttribute("type", "family"), new XAttribute("id", f.Id), new XAttribute("name", f.Name),
                        new XAttribute("friendlyname", f.FriendlyName), new XAttribute("value", Ranked().Where(o => o.Families.Contains(f)).ToList().IndexOf(g) + 1)))),
                V("numweights", g.NumWeights), V("averageweight", g.Weight.ToString(Us)))));
    }

    /// <summary>
    /// Plays are chosen only by username, ignoring case. The XML API's id, date-range and type
    /// filters are not read here. The userid attribute is the username's length, or 0 when the user
    /// has no plays, rather than a real account number.
    /// </summary>
    private Task UserPlays(HttpContext ctx)
    {
        var username = ctx.Request.Query["username"].ToString();
        var page = Math.Max(Int(ctx.Request.Query["page"]) ?? 1, 1);
        var plays = Data.Plays.Where(p => string.Equals(p.User, username, StringComparison.OrdinalIgnoreCase)).OrderBy(p => p.DaysAgo).ToList();
        return Xml(ctx, new XElement("plays", new XAttribute("username", username), new XAttribute("userid", plays.Count > 0 ? username.Length : 0),
            new XAttribute("total", plays.Count), new XAttribute("page", page), new XAttribute("termsofuse", TermsOfUse),
            plays.Skip((page - 1) * PlaysPageSize).Take(PlaysPageSize).Select(p =>
            {
                var game = Data.Find(p.GameId);
                return new XElement("play", new XAttribute("id", p.Id), new XAttribute("date", DateTime.Today.AddDays(-p.DaysAgo).ToString("yyyy-MM-dd")),
                    new XAttribute("quantity", p.Quantity), new XAttribute("length", p.Length), new XAttribute("incomplete", p.Incomplete ? 1 : 0),
                    new XAttribute("nowinstats", 0), new XAttribute("location", p.Location ?? ""),
                    new XElement("item", new XAttribute("name", game.Name), new XAttribute("objecttype", "thing"), new XAttribute("objectid", game.Id),
                        new XElement("subtypes", new XElement("subtype", new XAttribute("value", game.Type)))),
                    p.Comments == null ? null : new XElement("comments", p.Comments),
                    p.Players.Length == 0 ? null : new XElement("players", p.Players.Select(pl => new XElement("player",
                        new XAttribute("username", pl.Username), new XAttribute("userid", 0), new XAttribute("name", pl.Name),
                        new XAttribute("startposition", pl.StartPosition), new XAttribute("color", pl.Color), new XAttribute("score", pl.Score),
                        new XAttribute("new", 0), new XAttribute("rating", 0), new XAttribute("win", pl.Win ? 1 : 0)))));
            })));
    }

    /// <summary>Games filtered by the simple or advanced search form, sorted by title or else by rank.</summary>
    private List<Game> Search(IQueryCollection q)
    {
        double? Float(string key) => double.TryParse(q[key], NumberStyles.Float, Us, out var d) ? d : null;
        var games = Data.Games.Where(g => g.Matches(q["q"]));
        if (q["advsearch"] == "1")
        {
            var properties = q["propertyids[]"].Select(int.Parse).ToList();
            var families = q["familyids[]"].Select(int.Parse).ToList();
            var minAgeMax = Int(q["range[minage][max]"]);
            var yearMin = Int(q["range[yearpublished][min]"]);
            var yearMax = Int(q["range[yearpublished][max]"]);
            var maxPlayersMin = Int(q["range[maxplayers][min]"]);
            var minPlayersMax = Int(q["range[minplayers][max]"]);
            var leastPlaytimeMin = Int(q["range[leastplaytime][min]"]);
            var playtimeMax = Int(q["range[playtime][max]"]);
            var numWeightsMin = Int(q["range[numweights][min]"]);
            var weightMin = Float("floatrange[avgweight][min]");
            var weightMax = Float("floatrange[avgweight][max]");
            games = games.Where(g => properties.All(g.HasLink)
                && families.All(f => g.Families.Any(x => x.Id == f))
                && (minAgeMax == null || g.MinAge <= minAgeMax)
                && (yearMin == null || g.Year >= yearMin) && (yearMax == null || g.Year <= yearMax)
                && (maxPlayersMin == null || g.MaxPlayers >= maxPlayersMin)
                && (minPlayersMax == null || g.MinPlayers <= minPlayersMax)
                && (leastPlaytimeMin == null || g.MinPlaytime >= leastPlaytimeMin)
                && (playtimeMax == null || g.MaxPlaytime <= playtimeMax)
                && (numWeightsMin == null || g.NumWeights >= numWeightsMin)
                && (weightMin == null || g.Weight >= weightMin) && (weightMax == null || g.Weight <= weightMax));
        }
        var ranked = Ranked();
        return q["sort"] == "title"
            ? games.OrderBy(g => g.Name, StringComparer.OrdinalIgnoreCase).ToList()
            : games.OrderBy(g => g.Type == "boardgame" ? ranked.IndexOf(g) : int.MaxValue).ThenBy(g => g.Name).ToList();
    }

    /// <summary>Base games by average rating, best first.</summary>
    private List<Game> Ranked() => Data.Games.Where(g => g.Type == "boardgame").OrderByDescending(g => g.Average).ThenByDescending(g => g.UsersRated).ToList();

    /// <summary>
    /// The Geek Rating column shows the same average-less-0.5 figure as the XML stub rather than
    /// BoardGameGeek's Bayesian rating. The rank numbers follow the plain-average order from
    /// Ranked.
    /// </summary>
    private string Rows(HttpContext ctx, List<Game> games, int page, int pageSize, bool withRank)
    {
        var ranked = Ranked();
        var sb = new StringBuilder("<table class='collection_table' id='collectionitems'><tr><th>Rank</th><th>Thumbnail</th><th>Title</th><th>Geek Rating</th><th>Avg Rating</th><th>Num Voters</th></tr>");
        foreach (var g in games.Skip((Math.Max(page, 1) - 1) * pageSize).Take(pageSize))
        {
            var rank = ranked.IndexOf(g) + 1;
            sb.Append("<tr id='row_'>")
                .Append(withRank ? $"<td class='collection_rank'>\n\t{(rank > 0 ? rank : "N/A")}\n</td>" : "")
                .Append($"<td class='collection_thumbnail'><a href='{g.Path}'><img alt='Board Game: {E(g.Name)}' src='{ImageUrl(ctx, g.Id, "thumb")}'></a></td>")
                .Append($"<td class='collection_objectname'><div id='results_objectname{rank}'><a href='{g.Path}' class='primary'>{E(g.Name)}</a> <span class='smallerfont dull'>({g.Year})</span></div></td>")
                .Append($"<td class='collection_bggrating'>{(g.Average - 0.5).ToString("0.000", Us)}</td>")
                .Append($"<td class='collection_bggrating'>{g.Average.ToString("0.00", Us)}</td>")
                .Append($"<td class='collection_bggrating'>{g.UsersRated}</td></tr>");
        }
        return sb.Append("</table>").ToString();
    }

    private Task MostPlayed(HttpContext ctx, string start, string end, int page)
    {
        var from = DateTime.ParseExact(start, "yyyy-MM-dd", Us);
        var until = DateTime.ParseExact(end, "yyyy-MM-dd", Us);
        var counts = Data.Plays.Where(p => DateTime.Today.AddDays(-p.DaysAgo) is var d && d >= from && d <= until)
            .GroupBy(p => p.GameId).Select(x => (Game: Data.Find(x.Key), Plays: x.Sum(p => p.Quantity)))
            .OrderByDescending(x => x.Plays).ThenBy(x => x.Game.Name).Skip((Math.Max(page, 1) - 1) * MostPlayedPageSize).Take(MostPlayedPageSize);
        var sb = new StringBuilder("<table class='forum_table'><tr>");
        foreach (var (g, plays) in counts)
        {
            sb.Append($"<td><a href='{g.Path}'><img src='{ImageUrl(ctx, g.Id, "thumb")}'></a>")
                .Append($"<div class='sf b'><a href='{g.Path}'>{E(g.Name)}</a></div><div class='sf'>{plays} plays</div></td>");
        }
        return Html(ctx, sb.Append("</tr></table>").ToString());
    }

    private Task UserCollection(HttpContext ctx, string username)
    {
        var page = Math.Max(Int(ctx.Request.Query["pageID"]) ?? 1, 1);
        var entries = Data.Collection.Where(c => string.Equals(c.User, username, StringComparison.OrdinalIgnoreCase)).ToList();
        var pages = (entries.Count + CollectionPageSize - 1) / CollectionPageSize;
        var sb = new StringBuilder($"<h1>{E(username)}'s collection</h1><table class='collection_table' id='collectionitems'><tr><th>Name</th><th>Status</th><th>Version</th><th>Comment</th></tr>");
        var row = (page - 1) * CollectionPageSize;
        foreach (var c in entries.Skip(row).Take(CollectionPageSize))
        {
            var g = Data.Find(c.GameId);
            row++;
            sb.Append("<tr id='row_'>")
                .Append($"<td class='collection_objectname'><div id='results_objectname{row}'><a href='{g.Path}' class='primary'>{E(g.Name)}</a> <span class='smallerfont dull'>({g.Year})</span></div></td>")
                .Append($"<td class='collection_status'><div id='results_status{row}'>{string.Concat(c.Status.Select(s => $"<div class='{s}'>{StatusText(s)}</div>"))}</div></td>")
                .Append($"<td class='collection_version '><div id='results_version{row}'>{(c.Version == null ? "" : $"<div>{E(c.Version)}</div>")}</div></td>")
                .Append($"<td class='collection_comment '><div id='results_comment{row}'>{E(c.Comment)}</div></td></tr>");
        }
        sb.Append("</table><div class='pages'>");
        for (var p = 1; p <= pages; p++)
        {
            sb.Append($"<a href='javascript://' onclick='CE_SetPage( {p} ); return false;'>{p}</a> ");
        }
        return Html(ctx, sb.Append("</div>").ToString());
    }

    private static string StatusText(string code) => code switch
    {
        "owned" => "Own", "prevowned" => "Prev. Owned", "fortrade" => "For Trade", "want" => "Want In Trade", "wanttoplay" => "Want To Play",
        "wanttobuy" => "Want To Buy", "wishlist" => "Wishlist", "preordered" => "Preordered", _ => code
    };

    /// <summary>Box and gallery images whose name or description holds every word of the query.</summary>
    private Task ImageSearch(HttpContext ctx)
    {
        var words = ctx.Request.Query["query"].ToString().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var offset = Math.Max(Int(ctx.Request.Query["offset"]) ?? 0, 0);
        var images = Data.Games.SelectMany(g => new[] { (Id: g.Id, Name: g.Name, Description: $"{g.Name} box ({g.Year})") }
                .Concat(g.Images.Select(i => (Id: i.ImageId, Name: g.Name, Description: i.Caption))))
            .Where(i => words.Length > 0 && words.All(w => (i.Name + " " + i.Description).Contains(w, StringComparison.OrdinalIgnoreCase)))
            .ToList();
        return Json(ctx, new Dictionary<string, object>
        {
            ["next_offset"] = offset + 1,
            ["images"] = images.Skip(offset * ImagePageSize).Take(ImagePageSize).Select(i => new Dictionary<string, string>
            {
                ["url_thumb"] = ImageUrl(ctx, i.Id, "thumb"), ["url"] = ImageUrl(ctx, i.Id, "large"),
                ["description"] = i.Description, ["name"] = i.Name, ["content-size"] = "1 B"
            })
        });
    }

    private Game Game(HttpContext ctx) => int.TryParse(ctx.Request.Query["objectid"], out var id) ? Data.Find(id) : null;

    private static string Base(HttpContext ctx) => $"{ctx.Request.Scheme}://{ctx.Request.Host}";

    private static string ImageUrl(HttpContext ctx, int id, string kind) => $"{Base(ctx)}/img/{id}/{kind}.png";

    private static int? Int(string value) => int.TryParse(value, NumberStyles.Integer, Us, out var i) ? i : null;

    private static string E(string text) => WebUtility.HtmlEncode(text ?? "");

    private static XElement V(string name, object value) => new(name, new XAttribute("value", value));

    private static XElement Name(string type, string value) => new("name", new XAttribute("type", type), new XAttribute("sortindex", 1), new XAttribute("value", value));

    private static Task Xml(HttpContext ctx, XElement root)
    {
        ctx.Response.ContentType = "text/xml; charset=utf-8";
        return ctx.Response.WriteAsync(new XDocument(new XDeclaration("1.0", "utf-8", null), root).Declaration + "\n" + root);
    }

    private static Task Html(HttpContext ctx, string body)
    {
        ctx.Response.ContentType = "text/html; charset=utf-8";
        return ctx.Response.WriteAsync($"<!DOCTYPE html><html><head><meta charset='utf-8'><title>Board games</title></head><body>{body}</body></html>");
    }

    private static Task Json(HttpContext ctx, object value)
    {
        ctx.Response.ContentType = "application/json; charset=utf-8";
        return ctx.Response.WriteAsync(JsonSerializer.Serialize(value));
    }
}
