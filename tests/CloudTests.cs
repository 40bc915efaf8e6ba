/*
 * Runs the cloud service and the import helper against TestServer, checking what text and advanced
 * search, comment pages, game details and a user import return for the games it serves. The class
 * is its own xUnit collection with parallelization off, so its tests run one at a time. Tests that
 * store data get a new DataRepository over a new temp folder from NewRepository. The import test
 * runs the import twice and compares row counts, which shows that the second pass adds nothing.
 */
using Android.StandIn;
using Dradavex.MyBoardGameCollection.CloudService;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Models.System;
using Dradavex.MyBoardGameCollection.Models.User;
using Xunit;

namespace Dradavex.MyBoardGameCollection.Tests;

/// <summary>
/// The catalogue and the import through BoardGameGeekCloudService and ImportHelper, against the
/// replacement server.
/// </summary>
[CollectionDefinition(nameof(CloudTests), DisableParallelization = true)]
[Collection(nameof(CloudTests))]
public class CloudTests
{
    /// <summary>
    /// xUnit makes a new class instance for each test, so each test also gets its own service.
    /// </summary>
    private readonly ICloudService _cloud = new BoardGameGeekCloudService();

    /// <summary>
    /// Reading TestServer.Instance makes sure the server object exists before the first request;
    /// the value itself is discarded.
    /// </summary>
    public CloudTests() => _ = TestServer.Instance;

    [Fact]
    public async Task Text_search_finds_the_games_with_year_score_and_thumbnail()
    {
        var result = await _cloud.SearchAsync(new CloudSearchOptions { Query = "catan", Page = 1 });

        Assert.True(result.IsSuccess);
        // Order() sorts the ids so the check doesn't depend on the order of the results.
        Assert.Equal(["13", "926"], result.Results.Select(x => x.CloudId).Order());
        var catan = result.Results.Single(x => x.CloudId == "13");
        // One tuple compares name, year, score and page link in a single assert.
        Assert.Equal(("Catan", "1995", "71", "https://boardgamegeek.com/boardgame/13/catan"), (catan.Name, catan.Year, catan.Score, catan.Url));
        Assert.EndsWith("/img/13/thumb.png", catan.ImageUrl);
    }

    // Players are an overlap test (MinPlayers: the game takes at least that many, MaxPlayers: it
    // can start with that few); a category narrows further.
    [Theory]
    [InlineData(5, null, null, new[] { "68448", "822", "9209" })]
    [InlineData(5, null, 1002, new[] { "68448" })]
    [InlineData(null, 1, null, new[] { "174430" })]
    [InlineData(4, 3, 1021, new[] { "13" })]
    public async Task Advanced_search_narrows_by_players_and_category(int? minPlayers, int? maxPlayers, int? categoryCloudId, string[] expected)
    {
        // Categories is null rather than an empty list when no category is given.
        var result = await _cloud.SearchAsync(new CloudSearchOptions
        {
            HasAdvancedSearch = true,
            Page = 1,
            MinPlayers = minPlayers,
            MaxPlayers = maxPlayers,
            Categories = categoryCloudId.HasValue ? [new Category { CloudId = categoryCloudId.Value }] : null
        });

        Assert.Equal(expected.Order(), result.Results.Select(x => x.CloudId).Order());
    }

    // Only comments longer than 125 characters are kept; a full page means there may be more.
    [Theory]
    [InlineData(1, new[] { "alice" }, true)]
    [InlineData(2, new[] { "carol", "dave" }, true)]
    [InlineData(3, new string[0], false)]
    public async Task Comments_come_a_page_at_a_time(int page, string[] users, bool hasMore)
    {
        // With a page size of 2, ResultCount stays 5 on every page, and HasMore turns false only
        // on page 3, where no comment is left.
        var result = await _cloud.GetCommentsAsync("13", page, 2);

        Assert.Equal((page, 5, hasMore), (result.PageNumber, result.ResultCount, result.HasMore));
        Assert.Equal(users, result.Items.Select(x => x.UserName));
    }

    [Fact]
    public async Task Detail_maps_name_players_playtime_weight_and_links()
    {
        using var repository = NewRepository();

        var detail = await _cloud.GetDetailAsBoardGameForDetailAsync(repository, "13");

        // Player count and playtime come back as "min-max" ranges, here 3-4 and 60-120.
        Assert.Equal(("13", "Catan", "3-4", "60-120", 2.31), (detail.CloudId, detail.Name, detail.NumberOfPlayers, detail.Duration, detail.Weight));
        Assert.Equal(["Economic", "Negotiation"], detail.Categories);
        Assert.Equal(["Dice Rolling", "Trading"], detail.Mechanics);
        Assert.Equal(["Klaus Teuber"], detail.Designers);
        Assert.Equal(["Catan: Seafarers"], detail.ExpansionNames);
        Assert.Equal(4, detail.MediaImages.Count);
        // An id the server doesn't know gives null, not an exception.
        Assert.Null(await _cloud.GetDetailAsBoardGameForDetailAsync(repository, "999999"));
    }

    [Fact]
    public async Task Import_by_username_adds_the_games_to_their_collections_and_the_plays_once()
    {
        using var repository = NewRepository();
        var events = new IEventAggregator();

        await ImportHelper.SyncFromBoardGameGeek("alice", repository, events, null);

        var collections = (await repository.GetAsync<Collection>()).ToDictionary(x => x.Id, x => x.Name);
        // Imported games are found by the "bgg-boardgame-id: " marker in their Notes.
        var games = await repository.GetAsync<BoardGame>(where: x => x.Notes.Contains("bgg-boardgame-id: "));
        string CollectionOf(string cloudId) => collections[games.Single(x => x.CloudId == cloudId).CollectionId];
        Assert.Equal(["13", "174430", "30549", "68448", "822", "9209", "926"], games.Select(x => x.CloudId).Order());
        // Each game lands in the collection named for its status: owned, wishlist or played.
        Assert.All(new[] { "13", "926", "9209", "68448" }, x => Assert.Equal("Owned", CollectionOf(x)));
        Assert.Equal("Wishlist", CollectionOf("174430"));
        Assert.Equal("Played", CollectionOf("822"));

        var sessions = await repository.GetAsync<PlaySession>();
        Assert.Equal(["Catan", "Pandemic", "Ticket to Ride"], sessions.Select(x => x.PlayedGameTitle).Order());
        var catan = sessions.Single(x => x.PlayedGameTitle == "Catan");
        Assert.Equal((90, true, "Home"), (catan.TimePlayedInMinutes, catan.HasFinishedGame, catan.LocationName));
        var players = await repository.GetAsync<PlaySessionPlayer>(where: x => x.PlaySessionId == catan.Id);
        // Players are sorted by name so the check doesn't depend on stored order; the score is
        // kept as text.
        Assert.Equal([("Alice", true, "10"), ("Bob", false, "8")], players.OrderBy(x => x.PlayerName).Select(x => (x.PlayerName, x.HasWon, x.Score)));

        var counts = await Counts(repository);
        await ImportHelper.SyncFromBoardGameGeek("alice", repository, events, null);
        // Importing the same user again leaves all five counts unchanged, so existing rows are
        // matched rather than added again.
        Assert.Equal(counts, await Counts(repository));
    }

    /// <summary>
    /// The counts of the five tables the import writes, as one tuple so a single Assert.Equal
    /// compares them all.
    /// </summary>
    private static async Task<(int, int, int, int, int)> Counts(DataRepository repository) => (
        await repository.GetCountAsync<BoardGame>(), await repository.GetCountAsync<Collection>(), await repository.GetCountAsync<PlaySession>(),
        await repository.GetCountAsync<PlaySessionPlayer>(), await repository.GetCountAsync<Person>());

    private static DataRepository NewRepository()
    {
        // Each call points the phone's storage at a new temp folder that no other test uses.
        Phone.Install(Directory.CreateTempSubdirectory("cloud-tests").FullName);
        return new DataRepository(new IEventAggregator());
    }
}
