using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.UserGameResultObjects;
using Dradavex.MyBoardGameCollection.Models.User;
using Play = Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.UserPlayResultObjects.Play;
using PlayItem = Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.UserPlayResultObjects.Item;
using PlayPlayer = Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.UserPlayResultObjects.Player;

namespace Dradavex.MyBoardGameCollection.Data.Objects;

/// <summary>
/// What a BoardGameGeek import compares with. Imported games and plays are recognised by the
/// "bgg-boardgame-id: &lt;id&gt;." and "bgg-play-id: &lt;id&gt;." text the import writes into their
/// notes; rows created on the way are added to these lists.
/// </summary>
public class SupportingDataForImportBoardGameGeek
{
    public List<BoardGame> BoardGames { get; set; }
    public List<Collection> Collections { get; set; }
    public List<Person> Persons { get; set; }
    public List<Location> Locations { get; set; }
    public List<PlaySession> PlaySessions { get; set; }
    public List<Tag> Tags { get; set; }

    /// <summary>
    /// The status texts that give an imported game a tag, beside the collection its status picks.
    /// </summary>
    private static readonly string[] TaggedStatuses = [BoardGameGeekHelper.ForTrade, BoardGameGeekHelper.PreviouslyOwned, BoardGameGeekHelper.WantToPlay, BoardGameGeekHelper.Preordered];

    public bool IsAlreadyImported(UserGame userGame, string cloudIdString) =>
        BoardGames.Any(x => (x.Notes ?? "").Contains(cloudIdString + "."));

    public bool IsAlreadyImported(Play play) =>
        PlaySessions.Any(x => (x.Notes ?? "").Contains("bgg-play-id: " + play.Id + "."));

    /// <summary>
    /// Owned games go to "Owned", wanted ones to "Wishlist" and all others to "Played".
    /// </summary>
    public async Task<Collection> GetOrCreateCollection(DataRepository dataRepository, UserGame userGame)
    {
        bool Has(params string[] codes) => userGame.Status.Any(x => codes.Contains(x.Code));

        var name = Has(BoardGameGeekHelper.Owned) ? "Owned"
            : Has(BoardGameGeekHelper.Wishlist, BoardGameGeekHelper.WantToBuy, BoardGameGeekHelper.Preordered, BoardGameGeekHelper.WantedInTrade) ? "Wishlist"
            : "Played";

        return await GetOrCreate(Collections, name, x => x.Name, () => dataRepository.UpsertAsync<Collection, CollectionSavedEvent>(new Collection { Name = name }));
    }

    /// <summary>
    /// A tag named after the game's first status that its collection does not tell (for trade,
    /// previously owned, want to play, preordered); null when it has none.
    /// </summary>
    public async Task<Tag> GetOrCreateTag(DataRepository dataRepository, UserGame userGame)
    {
        var name = userGame.Status.FirstOrDefault(x => TaggedStatuses.Contains(x.Code))?.Text?.Trim();
        if (string.IsNullOrEmpty(name)) return null;

        return await GetOrCreate(Tags, name, x => x.Name, () => dataRepository.UpsertAsync<Tag, TagSavedEvent>(new Tag { Name = name }));
    }

    public async Task<Location> GetOrCreateLocation(DataRepository dataRepository, string name)
    {
        if (string.IsNullOrWhiteSpace(name)) return null;

        return await GetOrCreate(Locations, name, x => x.Name, () => dataRepository.UpsertAsync<Location, LocationSavedEvent>(new Location { Name = name }));
    }

    /// <summary>
    /// The imported game of the played item; a game not imported yet is added to "Played" with
    /// the id text in its notes.
    /// </summary>
    public async Task<BoardGame> GetOrCreateBoardGame(DataRepository dataRepository, PlayItem item)
    {
        if (item == null) return null;

        var idText = "bgg-boardgame-id: " + item.Objectid + ".";
        // Games imported earlier in this run are in the database but not in the list.
        var boardGame = BoardGames.FirstOrDefault(x => (x.Notes ?? "").Contains(idText))
                        ?? await dataRepository.GetFirstOrDefaultAsync<BoardGame>(where: x => x.Notes.Contains(idText));

        if (boardGame == null)
        {
            var collection = await GetOrCreate(Collections, "Played", x => x.Name, () => dataRepository.UpsertAsync<Collection, CollectionSavedEvent>(new Collection { Name = "Played" }));
            boardGame = (await dataRepository.UpsertAsync<BoardGame, BoardGameSavedEvent>(new BoardGame
            {
                Name = item.Name,
                CloudId = item.Objectid,
                CollectionId = collection.Id,
                Notes = "Created automatically for import from BoardGameGeek.\n" + idText
            })).Item;
            BoardGames.Add(boardGame);
        }

        return boardGame;
    }

    public async Task<Person> GetOrCreatePerson(DataRepository dataRepository, PlayPlayer player)
    {
        var name = string.IsNullOrWhiteSpace(player.Name) ? player.Username : player.Name;
        if (string.IsNullOrWhiteSpace(name)) return null;

        return await GetOrCreate(Persons, name, x => x.Name, () => dataRepository.UpsertAsync<Person, PersonSavedEvent>(new Person { Name = name }));
    }

    /// <summary>
    /// The row of that name (ignoring case), else the one create saves, which is then added to
    /// the list.
    /// </summary>
    private static async Task<T> GetOrCreate<T>(List<T> items, string name, Func<T, string> nameOf, Func<Task<DbResult<T>>> create)
    {
        var item = items.FirstOrDefault(x => string.Equals(nameOf(x), name, StringComparison.OrdinalIgnoreCase));

        if (item == null)
        {
            item = (await create()).Item;
            items.Add(item);
        }

        return item;
    }
}
