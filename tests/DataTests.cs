/*
 * Drives the data layer against a real SQLite database. Each test instance installs an empty data
 * folder, builds a DataRepository on it and seeds rows through the Save helper, which returns each
 * stored entity with its Id so later rows can use it as a foreign key. The tests then check the
 * read models, deletion, statistics, backup and restore, import matching, both kinds of migration
 * and CSV export. All tests share the xUnit collection "phone", so they run one after another; the
 * installed data folder and the dependency service registrations they make are static state.
 */
using Android.StandIn;
using Dradavex.MyBoardGameCollection;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Interfaces;
using Dradavex.MyBoardGameCollection.Models.Base;
using Dradavex.MyBoardGameCollection.Models.Enumerations;
using Dradavex.MyBoardGameCollection.Models.System;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Objects;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGames;
using Dradavex.MyBoardGameCollection.ViewModels.CollectionList;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using Xunit;
using V1 = Dradavex.MyBoardGameCollection.Data.v1;
using Location = Dradavex.MyBoardGameCollection.Models.User.Location;
using Language = Dradavex.MyBoardGameCollection.Models.User.Language;
using Play = Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.UserPlayResultObjects.Play;
using PlayItem = Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.UserPlayResultObjects.Item;
using UserGame = Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.UserGameResultObjects.UserGame;
using UserGameStatus = Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.UserGameResultObjects.UserGameStatus;

namespace MyBoardGameCollection.Tests;

/// <summary>
/// The data layer through DataRepository, each test on a new database in a fresh data folder.
/// </summary>
[Collection("phone")]
public class DataTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test method, so each test gets its own repository and
    /// its own database file.
    /// </summary>
    private readonly DataRepository _repo;

    public DataTests()
    {
        // A Guid in "N" format (32 hex digits, no dashes) keeps each instance's folder distinct,
        // and the folder is installed before the repository is created on it.
        Phone.Install(Path.Combine(Path.GetTempPath(), "data-tests-" + Guid.NewGuid().ToString("N")));
        _repo = new DataRepository(new IEventAggregator());
    }

    /// <summary>
    /// xUnit calls this after each test, which closes the repository; nothing here deletes the
    /// temporary folder.
    /// </summary>
    public void Dispose() => _repo.Dispose();

    /// <summary>
    /// Saves a new entity with Saved&lt;T&gt; as the event type and unwraps the result, so callers
    /// get the stored item back with its generated Id.
    /// </summary>
    private async Task<T> Save<T>(T item) where T : UserEntity => (await _repo.UpsertAsync<T, Saved<T>>(item)).Item;

    /// <summary>
    /// An empty event type that lets Save fill UpsertAsync's event type parameter without naming
    /// one of the app's own events.
    /// </summary>
    private class Saved<T> : PubSubEvent<T>;

    /// <summary>
    /// Finds a seeded collection's id by exact name; a new database has Owned, Played and Wishlist.
    /// </summary>
    private async Task<string> Collection(string name) => (await _repo.GetFirstOrDefaultAsync<Collection>(where: x => x.Name == name)).Id;

    [Fact]
    public async Task SavesAndReadsBackEachKindOfRecord()
    {
        // A new database has the default language and collections and the seeded system rows.
        Assert.Equal(["Owned", "Played", "Wishlist"], (await _repo.GetAsync<Collection>(orderBy: x => x.Name)).Select(x => x.Name));
        // The seeded language is the only one.
        Assert.Equal("English", (await _repo.GetAsync<Language>()).Single().Name);
        // The same count is checked again after a purge in the backup test, to show that seeded
        // categories survive it.
        Assert.Equal(84, await _repo.GetCountAsync<Category>());

        var owned = await Collection("Owned");
        var tag = await Save(new Tag { Name = "Fun", TextColorAsHex = "#FFFFFF", BackgroundColorAsHex = "#000000" });
        var person = await Save(new Person { Name = "Ann" });
        var location = await Save(new Location { Name = "Home" });
        // Categories are seeded rather than saved, so the game links to one that it finds by name.
        var dice = (await _repo.GetAsync<Category>(where: x => x.Name == "Dice")).Single();
        // The links are stored as BoardGameLink rows, a tag and a category; the read models below
        // resolve them back to names.
        var game = await Save(new BoardGame
        {
            Name = "Catan", CollectionId = owned, Weight_x1000 = 2300, LanguageDependency = 2, LoanedByPersonId = person.Id,
            Media = [new Media { Name = "box", Url = "http://x/box.jpg", Type = MediaTypes.Image }, new Media { Name = "rules", Url = "http://x/rules", Type = MediaTypes.Url }],
            LinkItems = [new BoardGameLink { LinkType = LinkTypes.Tag, LinkId = tag.Id }, new BoardGameLink { LinkType = LinkTypes.Category, LinkId = dice.Id }]
        });
        // ParentGameId makes this an expansion of the first game, which ExpansionNames, the
        // collection count and the name list all pick up.
        await Save(new BoardGame { Name = "Catan: Seafarers", ParentGameId = game.Id, CollectionId = owned });
        var session = await Save(new PlaySession { PlayedGameId = game.Id, PlayedGameTitle = "Catan", LocationId = location.Id, LocationName = "Home", NumberOfPlays = 2, PlayedOn = new DateTime(2024, 5, 1) });
        await Save(new PlaySessionPlayer { PlaySessionId = session.Id, PlayerId = person.Id, PlayerName = "Ann", HasWon = true });
        // A player without a PlayerId is kept by name only and still appears in PlayersAsString.
        await Save(new PlaySessionPlayer { PlaySessionId = session.Id, PlayerName = "Bob" });

        var edit = await _repo.GetBoardGameForEditByIdAsync(game.Id);
        Assert.Equal("Catan", edit.Name);
        // Complexity is derived from Weight_x1000: 2300, a weight of 2.3, gives the "Low" entry.
        Assert.Equal("Low", edit.Complexity.Name);
        // The stored number 2 comes back as the level of the matching dependency object.
        Assert.Equal(2, edit.LanguageDependency.DependencyLevel);
        Assert.Equal(["Fun"], edit.Tags.Select(x => x.Name));
        Assert.Equal(["Dice"], edit.Categories.Select(x => x.Name));
        Assert.Equal(2, edit.Media.Count);

        var detail = await _repo.GetBoardGameForDetailById(game.Id);
        Assert.Equal(["Dice"], detail.Categories);
        Assert.Equal(["Fun"], detail.Tags);
        // Expansions are found through ParentGameId pointing at this game.
        Assert.Equal(["Catan: Seafarers"], detail.ExpansionNames);
        // The name is resolved from LoanedByPersonId.
        Assert.Equal("Ann", detail.LoanedByPersonName);
        Assert.Equal("Low", detail.ComplexityText);
        // The single session has NumberOfPlays = 2, hence "Played 2 times"; only the start of the
        // text is checked.
        Assert.StartsWith("Played 2 times", detail.PlayedAsString);
        // MediaImages starts with an entry named after the game itself, then the image media; the
        // Url media is kept apart in MediaWithoutImages.
        Assert.Equal(["Catan", "box"], detail.MediaImages.Select(x => x.Name));
        Assert.Equal(MediaTypes.Url, detail.MediaWithoutImages.Single().Type);

        var list = (await _repo.GetBoardGameForListById(game.Id));
        // The list model packs each tag as its name, text colour and background joined by ¨.
        Assert.Equal("Fun¨#FFFFFF¨#000000", list.Tags);

        var played = await _repo.GetPlaySessionWithPlayersById(session.Id);
        Assert.Equal("Ann, Bob", played.PlayersAsString);
        Assert.Equal("Home", played.LocationName);
        // The count covers the base game and its expansion, so two games give "Owned (2)".
        Assert.Contains("Owned (2)", (await _repo.GetCollectionsWithBoardGameCountInNameAsync()).Select(x => x.Name));
        // Only collections holding at least one game are returned, so the empty Played and
        // Wishlist are missing.
        Assert.Equal(["Owned"], (await _repo.GetCollectionsWithBoardGamesAsync()).Select(x => x.Name));
        // Only categories linked to some game are returned.
        Assert.Equal(["Dice"], (await _repo.GetCategoriesUsedInBoardGames()).Select(x => x.Name));
        // Each entry pairs a game name with its collection's name, expansions included.
        Assert.Equal(["Catan", "Catan: Seafarers"], (await _repo.GetBoardGameNamesWithCollectionName()).Where(x => x.CollectionName == "Owned").Select(x => x.BoardGameName));

        // An existing row is saved through the tracked entity.
        var tracked = await _repo.GetByIdAsync<BoardGame>(game.Id, writeable: true);
        tracked.IsFavorite = true;
        await _repo.UpsertAsync<BoardGame, BoardGameSavedEvent>(tracked, sendEvent: false);
        // A fresh read that is not writeable shows the change reached the database and not only
        // the tracked entity.
        Assert.True((await _repo.GetByIdAsync<BoardGame>(game.Id)).IsFavorite);
    }

    [Fact]
    public async Task DeletingAGameRemovesItsMediaAndLinksAndKeepsItsSessions()
    {
        // The tag link points at an id with no Tag row; it still has to be removed with the game.
        var game = await Save(new BoardGame { Name = "Azul", Media = [new Media { Url = "http://x/a.jpg" }], LinkItems = [new BoardGameLink { LinkType = LinkTypes.Tag, LinkId = "t" }] });
        var session = await Save(new PlaySession { PlayedGameId = game.Id, PlayedGameTitle = "Azul" });

        // Deleting the game must clear its Media and BoardGameLink rows as well, while the
        // sessions that reference it stay.
        await _repo.DeleteByIdAsync<BoardGame, BoardGameDeletedEvent>(game.Id);

        Assert.Equal(0, await _repo.GetCountAsync<BoardGame>());
        Assert.Equal(0, await _repo.GetCountAsync<Media>());
        Assert.Equal(0, await _repo.GetCountAsync<BoardGameLink>());
        var kept = await _repo.GetByIdAsync<PlaySession>(session.Id);
        // The session loses its game reference but keeps the copied title, so the play history
        // still reads.
        Assert.Null(kept.PlayedGameId);
        Assert.Equal("Azul", kept.PlayedGameTitle);
    }

    [Fact]
    public async Task ListQueryHonoursEveryFilterAndSortOrder()
    {
        var owned = await Collection("Owned");
        var tag = await Save(new Tag { Name = "Fun" });
        // Being cooperative comes from a Mechanic link to Mechanic.CooperativePlayId, not from a
        // column.
        var coop = new BoardGameLink { LinkType = LinkTypes.Mechanic, LinkId = Mechanic.CooperativePlayId };
        var catan = await Save(new BoardGame { Name = "Catan", CollectionId = owned, NumberOfPlayersMinimum = 3, NumberOfPlayersMaximum = 4, AveragePlayTimeInMinutesLow = 60, MinimumAge = 10, PublishedYear = 1995, Weight_x1000 = 2300, ScoreInPercent = 71, PurchasedOn = new DateTime(2020, 1, 1), LinkItems = [new BoardGameLink { LinkType = LinkTypes.Tag, LinkId = tag.Id }, new BoardGameLink { LinkType = LinkTypes.Category, LinkId = "fvqDfGY5lUG3VA3Xm9wmwQ" }] });
        await Save(new BoardGame { Name = "Catan: Seafarers", CollectionId = owned, ParentGameId = catan.Id, NumberOfPlayersMinimum = 3, NumberOfPlayersMaximum = 4, PublishedYear = 1997, Weight_x1000 = 2500, ScoreInPercent = 60 });
        await Save(new BoardGame { Name = "Pandemic", CollectionId = owned, NumberOfPlayersMinimum = 2, NumberOfPlayersMaximum = 4, AveragePlayTimeInMinutesLow = 45, MinimumAge = 8, PublishedYear = 2008, Weight_x1000 = 2400, ScoreInPercent = 76, IsFavorite = true, PurchasedOn = new DateTime(2022, 1, 1), LinkItems = [coop] });
        // NameToSortOn overrides the name when sorting, so this game sorts last by name; its
        // LoanedByPersonId has no Person row but still counts as loaned.
        await Save(new BoardGame { Name = "Azul", NameToSortOn = "Zzz", CollectionId = owned, NumberOfPlayersMinimum = 2, NumberOfPlayersMaximum = 2, AveragePlayTimeInMinutesLow = 30, MinimumAge = 8, PublishedYear = 2017, Weight_x1000 = 1800, ScoreInPercent = 78, IsDigital = true, LoanedByPersonId = "p", PurchasedOn = new DateTime(2021, 1, 1) });
        // An unknown collection id and a missing one both fall outside Owned, so only the "?"
        // filter finds these two.
        await Save(new BoardGame { Name = "Lost", CollectionId = "gone" });
        await Save(new BoardGame { Name = "Loose" });

        // Every query starts from the Owned collection, lets the caller change the filter, sorts
        // by name unless told otherwise and joins the names with commas.
        async Task<string> Names(Action<BoardGameFilter> set, SortBy sortBy = SortBy.Name_Asc)
        {
            var filter = new BoardGameFilter { Collection = new CollectionForList { Id = owned } };
            set(filter);
            return string.Join(",", (await _repo.GetBoardGamesForListByFilter(filter, sortBy)).Select(x => x.Name));
        }

        // Sorted by name (NameToSortOn first), an expansion right after its base game.
        Assert.Equal("Catan,Catan: Seafarers,Pandemic,Azul", await Names(_ => { }));
        // Complexity ascending uses Weight_x1000 alone (1800, 2300, 2400, 2500), so here the
        // expansion no longer follows its base game.
        Assert.Equal("Azul,Catan,Pandemic,Catan: Seafarers", await Names(_ => { }, SortBy.Complexity_Asc));
        // Newest purchase first; the expansion has no PurchasedOn and ends up last.
        Assert.Equal("Pandemic,Azul,Catan,Catan: Seafarers", await Names(_ => { }, SortBy.PurchasedOn_Desc));
        // Score descending: 78, 76, 71, 60.
        Assert.Equal("Azul,Pandemic,Catan,Catan: Seafarers", await Names(_ => { }, SortBy.Score_Desc));
        // Newest release first, so the expansion, released two years after its base game, comes
        // before it.
        Assert.Equal("Azul,Pandemic,Catan: Seafarers,Catan", await Names(_ => { }, SortBy.Year_Desc));

        // "?" selects the games whose collection is missing or unknown.
        Assert.Equal("Loose,Lost", await Names(f => f.Collection = new CollectionForList { Id = "?" }));
        // The name filter matches a substring: "ata" is inside both names.
        Assert.Equal("Catan,Catan: Seafarers", await Names(f => f.Name = "ata"));
        // A player count matches when it lies inside the min–max range: 3 fits 3–4 and 2–4 but not
        // 2–2.
        Assert.Equal("Catan,Catan: Seafarers,Pandemic", await Names(f => f.NumberOfPlayers = "3"));
        // In exact mode the range must be the count itself: 2–2 passes, 2–4 does not.
        Assert.Equal("Azul", await Names(f => { f.NumberOfPlayers = "2"; f.UseNumberOfPlayersExact = true; }));
        // Games at or below 45 minutes pass (45 and 30); 60 fails, and the expansion, which has no
        // playtime, is dropped as well.
        Assert.Equal("Pandemic,Azul", await Names(f => f.PlaytimeInMinutes = "45"));
        // A minimum age of at most 9 passes (8 and 8); 10 fails, and the expansion without a
        // minimum age is dropped.
        Assert.Equal("Pandemic,Azul", await Names(f => f.AgeRating = "9"));
        // The release year must match exactly.
        Assert.Equal("Pandemic", await Names(f => f.ReleaseYear = "2008"));
        Assert.Equal("Pandemic", await Names(f => f.IsCoop = true));
        // False is a real filter and not "any": it drops the one game with the cooperative link.
        Assert.Equal("Catan,Catan: Seafarers,Azul", await Names(f => f.IsCoop = false));
        // Games with a ParentGameId are dropped.
        Assert.Equal("Catan,Pandemic,Azul", await Names(f => f.HideExpansions = true));
        Assert.Equal("Azul", await Names(f => f.OnlyLoaned = true));
        Assert.Equal("Pandemic", await Names(f => f.IsFavorite = true));
        // False keeps only the games that are not favourites.
        Assert.Equal("Catan,Catan: Seafarers,Azul", await Names(f => f.IsFavorite = false));
        Assert.Equal("Azul", await Names(f => f.IsDigital = true));
        // The tag, mechanic and category filters need a matching BoardGameLink; the expansion does
        // not inherit its base game's links.
        Assert.Equal("Catan", await Names(f => f.Tags = [tag]));
        Assert.Equal("Pandemic", await Names(f => f.Mechanics = [new Mechanic { Id = Mechanic.CooperativePlayId }]));
        Assert.Equal("Catan", await Names(f => f.Categories = [new Category { Id = "fvqDfGY5lUG3VA3Xm9wmwQ" }]));
        // Both decimal separators are read: "2,3" and "2.4" bound Weight_x1000 to 2300–2400
        // inclusive, so 2300 and 2400 pass and 1800 and 2500 do not.
        Assert.Equal("Catan,Pandemic", await Names(f => { f.MinWeightAsString = "2,3"; f.MaxWeightAsString = "2.4"; }));
    }

    [Fact]
    public async Task StatisticsCountPlaysTimeAndMostPopular()
    {
        // An empty database gives zero statistics rather than failing.
        Assert.Equal(0, (await _repo.GetPlaySessionStatisticsAsync()).GamesPlayed);

        var a = await Save(new PlaySession { PlayedGameId = "g1", PlayedGameTitle = "Catan", LocationName = "Home", NumberOfPlays = 2, TimePlayedInMinutes = 90 });
        var b = await Save(new PlaySession { PlayedGameId = "g2", PlayedGameTitle = "Azul", LocationName = "Club", NumberOfPlays = 1, TimePlayedInMinutes = 45 });
        // A second session for g1 with no time adds a play but no minutes.
        await Save(new PlaySession { PlayedGameId = "g1", PlayedGameTitle = "Catan", LocationName = "Home", NumberOfPlays = 1, TimePlayedInMinutes = 0 });
        await Save(new PlaySessionPlayer { PlaySessionId = a.Id, PlayerName = "Ann" });
        await Save(new PlaySessionPlayer { PlaySessionId = b.Id, PlayerName = "Ann" });
        await Save(new PlaySessionPlayer { PlaySessionId = b.Id, PlayerName = "Bob" });

        var stats = await _repo.GetPlaySessionStatisticsAsync();
        // Distinct PlayedGameId values: g1 and g2.
        Assert.Equal(2, stats.UniqueGamesPlayed);
        // NumberOfPlays summed: 2 + 1 + 1 = 4.
        Assert.Equal(4, stats.GamesPlayed);
        // The minutes sum to 90 + 45 + 0 = 135, which splits into 2 hours and 15 minutes.
        Assert.Equal((2, 15), (stats.TimePlayedHours, stats.TimePlayedMinutes));
        // Popularity is weighted by NumberOfPlays, not by session count: g1's title gets 2 + 1 =
        // 3, listed most first, one per line.
        Assert.Equal("Catan (3)\nAzul (1)", stats.MostPopularGames);
        // Locations are counted by name the same way, so the two "Home" sessions give 3.
        Assert.Equal("Home (3)\nClub (1)", stats.MostPopularLocations);
        // A player counts the plays of every session they are in: 2 from the first and 1 from the
        // second make 3, and the other player has 1.
        Assert.Equal("Ann (3)\nBob (1)", stats.MostPopularPlayers);
    }

    [Fact]
    public async Task BackupRestoredIntoAnEmptiedDatabaseGivesTheSameData()
    {
        var tag = await Save(new Tag { Name = "Fun" });
        var game = await Save(new BoardGame { Name = "Catan", CollectionId = await Collection("Owned"), PurchasedOn = new DateTime(2020, 2, 3), Media = [new Media { Url = "http://x/a.jpg" }], LinkItems = [new BoardGameLink { LinkType = LinkTypes.Tag, LinkId = tag.Id }] });
        var session = await Save(new PlaySession { PlayedGameId = game.Id, PlayedGameTitle = "Catan", LocationId = (await Save(new Location { Name = "Home" })).Id });
        await Save(new PlaySessionPlayer { PlaySessionId = session.Id, PlayerId = (await Save(new Person { Name = "Ann" })).Id });

        // Defaults and nulls are left out of the JSON so that the two snapshots compare as plain
        // text.
        string Json(object data) => JsonConvert.SerializeObject(data, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        var before = Json(await _repo.GetBackupDataAsync());

        // The purge removes the user rows but keeps the seeded categories.
        await _repo.PurgeUserDataAsync();
        Assert.Equal(0, await _repo.GetCountAsync<BoardGame>());
        Assert.Equal(84, await _repo.GetCountAsync<Category>());

        using var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(before));
        Assert.True(await BackupRestoreHelper.RestoreFromStream(_repo, new IEventAggregator(), stream, "backup.mbgc"));
        // The restore followed by a new backup gives identical JSON, so no field is lost or
        // changed on the round trip.
        Assert.Equal(before, Json(await _repo.GetBackupDataAsync()));

        // A backup from before the link table carries the links as id lists on the games.
        using var old = new MemoryStream(System.Text.Encoding.UTF8.GetBytes($$"""{"Boardgames":[{"Id":"g","Name":"Old","TagIdsAsString":"{{tag.Id}}"}],"Tags":[{"Id":"{{tag.Id}}","Name":"Fun"}]}"""));
        Assert.True(await BackupRestoreHelper.RestoreFromStream(_repo, new IEventAggregator(), old, "old.mbgc"));
        // The id list became a tag link; the old backup gave no colours, so both colour parts are
        // empty.
        Assert.Equal("Fun¨¨", (await _repo.GetBoardGameForListById("g")).Tags);
    }

    [Fact]
    public async Task ImportRecognisesAlreadyImportedGamesAndPlays()
    {
        // The import marker sits after other text in the notes; IsAlreadyImported is given the
        // marker line to look for.
        var imported = await Save(new BoardGame { Name = "Catan", Notes = "Mine\n\nCreated automatically for import from BoardGameGeek.\nbgg-boardgame-id: 13. bgg-imported-on: 1/1/2024" });
        await Save(new PlaySession { Notes = "bgg-play-id: 77. bgg-imported-on: 1/1/2024" });
        var data = await _repo.GetSupportingDataForImportBoardGameGeek();
        // Builds a cloud game with the given id and status codes, each status text being the code
        // followed by " text".
        UserGame Game(string id, params string[] codes) => new() { CloudId = id, Status = codes.Select(x => new UserGameStatus { Code = x, Text = x + " text" }).ToList() };

        Assert.True(data.IsAlreadyImported(Game("13"), "bgg-boardgame-id: 13"));
        // "bgg-boardgame-id: 1" is a prefix of the stored marker for 13, yet it does not match.
        Assert.False(data.IsAlreadyImported(Game("1"), "bgg-boardgame-id: 1"));
        Assert.True(data.IsAlreadyImported(new Play { Id = "77" }));
        // Likewise id 7 does not match the stored play id 77.
        Assert.False(data.IsAlreadyImported(new Play { Id = "7" }));

        // The status picks one of the default collections; a status the collection does not tell becomes a tag.
        Assert.Equal(await Collection("Owned"), (await data.GetOrCreateCollection(_repo, Game("5", "owned", "fortrade"))).Id);
        Assert.Equal(await Collection("Wishlist"), (await data.GetOrCreateCollection(_repo, Game("6", "wishlist"))).Id);
        // A previously owned game goes to Played.
        Assert.Equal(await Collection("Played"), (await data.GetOrCreateCollection(_repo, Game("7", "prevowned"))).Id);
        // A status that the collection already tells gives no tag.
        Assert.Null(await data.GetOrCreateTag(_repo, Game("8", "owned")));
        var tag = await data.GetOrCreateTag(_repo, Game("5", "owned", "fortrade"));
        // The tag is named from the status text, not from its code.
        Assert.Equal("fortrade text", tag.Name);
        // The same status on another game reuses the tag instead of creating a second one.
        Assert.Equal(tag.Id, (await data.GetOrCreateTag(_repo, Game("9", "fortrade"))).Id);

        // A play's game is the imported one; an unknown game is added to "Played" once.
        Assert.Equal(imported.Id, (await data.GetOrCreateBoardGame(_repo, new PlayItem { Objectid = "13", Name = "Catan" })).Id);
        var added = await data.GetOrCreateBoardGame(_repo, new PlayItem { Objectid = "99", Name = "Azul" });
        // A second call for the same object id returns the game added by the first.
        Assert.Equal(added.Id, (await data.GetOrCreateBoardGame(_repo, new PlayItem { Objectid = "99", Name = "Azul" })).Id);
        Assert.Equal(await Collection("Played"), added.CollectionId);
        // Location names are matched without regard to case.
        Assert.Equal((await data.GetOrCreateLocation(_repo, "Club")).Id, (await data.GetOrCreateLocation(_repo, "club")).Id);
        // An empty location name gives no location.
        Assert.Null(await data.GetOrCreateLocation(_repo, ""));
        // Only the saved game and the one added for the play exist, so the collection and tag
        // lookups created no games.
        Assert.Equal(2, await _repo.GetCountAsync<BoardGame>());
    }

    [Fact]
    public async Task DatabaseFromAnOlderInstallOpensWithoutMigratingAgain()
    {
        await Save(new Tag { Name = "Fun" });
        // The repository is closed so the file can be changed directly.
        _repo.Dispose();
        using (var connection = new SqliteConnection("Data Source=" + DataRepository.DatabaseLocation))
        {
            connection.Open();
            using var command = connection.CreateCommand();
            // Every row of the EF Core migrations history is rewritten to one old migration id.
            command.CommandText = "UPDATE __EFMigrationsHistory SET MigrationId = '20210112093012_initialcreate'";
            command.ExecuteNonQuery();
        }
        // Pooled connections are cleared so the next open reads the changed file.
        SqliteConnection.ClearAllPools();

        // The same repository, used again after Dispose, still finds the tag saved before the
        // change.
        Assert.Equal("Fun", (await _repo.GetAsync<Tag>()).Single().Name);
    }

    /// <summary>
    /// Its application folder is an "external" folder inside the installed data folder, created on
    /// each call; opening the backup folder does nothing.
    /// </summary>
    private class Folders : IPlatformSpecific
    {
        public string GetApplicationFolder() => Directory.CreateDirectory(Path.Combine(Phone.DataFolder, "external")).FullName;
        public void OpenBackupFolder() { }
    }

    [Fact]
    public async Task VersionOneDatabaseIsMigratedOnce()
    {
        // The registration is process-wide; the migration locates its files through it.
        Microsoft.Maui.Controls.DependencyService.RegisterSingleton<IPlatformSpecific>(new Folders());
        // Builds a version-one database with the older SQLite library: game, collection and player
        // tables with one row each.
        using (var v1 = new SQLite.SQLiteConnection(V1.Repository.DatabaseLocation))
        {
            v1.CreateTable<V1.BoardGame>();
            v1.CreateTable<Collection>();
            v1.CreateTable<Player>();
            v1.Insert(new Collection { Id = "c", Name = "Shelf" });
            v1.Insert(new Player { Id = "p", Name = "Ann" });
            // In the old schema a game's categories are an id string; the migration turns them
            // into a link.
            v1.Insert(new V1.BoardGame { Id = "g", Name = "Old", CollectionId = "c", CategoryIdsAsString = "fvqDfGY5lUG3VA3Xm9wmwQ" });
        }

        Assert.True(MigrationHelper.NeedsMigrate());
        // A successful migration returns null.
        Assert.Null(await MigrationHelper.EnsureMigratedToEFCoreDatabaseAsync(new V1.Repository(), _repo));

        Assert.False(MigrationHelper.NeedsMigrate());
        // The old database file has been moved to its migrated location, which is why NeedsMigrate
        // is now false.
        Assert.True(File.Exists(V1.Repository.DatabaseLocationMigrated));
        // Only the migrated collection is present; the default collections are not added next to
        // it.
        Assert.Equal(["Shelf"], (await _repo.GetAsync<Collection>()).Select(x => x.Name));
        // A version-one Player becomes a Person with the same id.
        Assert.Equal("Ann", (await _repo.GetByIdAsync<Person>("p")).Name);
        Assert.Equal(["Dice"], (await _repo.GetBoardGameForDetailById("g")).Categories);
    }

    [Fact]
    public async Task CsvExportWritesOneUnquotedLinePerGame()
    {
        // The export location is taken from the registered platform folder.
        Microsoft.Maui.Controls.DependencyService.RegisterSingleton<IPlatformSpecific>(new Folders());
        var items = new List<BoardGameForList>
        {
            new() { Name = "Catan, 5th", PublishedYear = 1995, NumberOfPlayersMinimum = 3, NumberOfPlayersMaximum = 4, MinimumAge = 10, Weight_x1000 = 2300, ScoreInPercentage = 71, AveragePlayTimeInMinutesLow = 60, IsFavorite = true },
            new() { Name = "Azul", PublishedYear = 2017 }
        };

        // A null result means the export finished.
        Assert.Null(await CsvHelper.StartExportForBoardGameList(items, "list.csv", null));

        var lines = File.ReadAllLines(Path.Combine(CsvHelper.GetExportLocation(), "list.csv"));
        // Fields are not quoted, so a comma in a name becomes a period. The fields are name, year,
        // complexity with two decimals, score with %, playtime with ', player range, minimum age
        // with + and Favorite; a game with only a year leaves the other six fields empty.
        Assert.Equal(["Catan. 5th,1995,Complexity of 2.30,71%,60',3-4 players,10+,Favorite", "Azul,2017,,,,,,"], lines);
    }
}
