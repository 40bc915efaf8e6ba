using SQLite;
using Dradavex.MyBoardGameCollection.Models.User;

namespace Dradavex.MyBoardGameCollection.Data.v1;

/// <summary>
/// Reads the version 1 database (sqlite-net, one table per model class) so that MigrationHelper
/// can move its rows into the current database.
/// </summary>
public class Repository
{
    public static string DatabaseLocation => Path.Combine(FileSystem.AppDataDirectory, "abcdef5.db");

    /// <summary>
    /// Where the version 1 file is kept once it has been migrated.
    /// </summary>
    public static string DatabaseLocationMigrated => DatabaseLocation + ".migrated";

    private readonly SQLiteAsyncConnection _connection = new(DatabaseLocation);

    public async Task<List<string>> GetTables() =>
        await _connection.QueryScalarsAsync<string>("SELECT name FROM sqlite_master WHERE type = 'table'");

    public async Task CloseDatabase() => await _connection.CloseAsync();

    public Task<List<BoardGame>> GetBoardGames() => GetAll<BoardGame>();
    public Task<List<Collection>> GetCollections() => GetAll<Collection>();
    public Task<List<Language>> GetLanguages() => GetAll<Language>();
    public Task<List<Tag>> GetTags() => GetAll<Tag>();
    public Task<List<Media>> GetMedias() => GetAll<Media>();
    public Task<List<Location>> GetLocations() => GetAll<Location>();
    public Task<List<PlaySession>> GetPlaySessions() => GetAll<PlaySession>();
    public Task<List<PlaySessionPlayer>> GetPlaySessionPlayers() => GetAll<PlaySessionPlayer>();
    public Task<List<Player>> GetPlayers() => GetAll<Player>();

    /// <summary>
    /// Each table is named after its class; a table the old database never had reads as empty.
    /// </summary>
    private async Task<List<T>> GetAll<T>() where T : new()
    {
        if (!(await GetTables()).Contains(typeof(T).Name))
            return new List<T>();

        return await _connection.Table<T>().ToListAsync();
    }
}
