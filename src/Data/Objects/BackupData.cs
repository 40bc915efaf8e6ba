using Dradavex.MyBoardGameCollection.Models.Enumerations;
using Dradavex.MyBoardGameCollection.Models.User;

namespace Dradavex.MyBoardGameCollection.Data.Objects;

/// <summary>
/// Every user table, as written to and read from a backup file; the property names are the JSON
/// names of existing backups.
/// </summary>
public class BackupData
{
    public List<Collection> Collections { get; set; }
    public List<Language> Languages { get; set; }
    public List<Tag> Tags { get; set; }
    public List<Media> Medias { get; set; }
    public List<BoardGame> Boardgames { get; set; }
    public List<BoardGameLink> BoardgameLinks { get; set; }
    public List<Person> Persons { get; set; }
    public List<Location> Locations { get; set; }
    public List<PlaySession> PlaySessions { get; set; }
    public List<PlaySessionPlayer> PlaySessionPlayers { get; set; }

    /// <summary>
    /// Makes a backup of any age restorable: lists it lacks become empty, and a backup from before
    /// the link table gets its links from the games' id lists.
    /// </summary>
    public void Migrate()
    {
        Collections ??= new();
        Languages ??= new();
        Tags ??= new();
        Medias ??= new();
        Boardgames ??= new();
        Persons ??= new();
        Locations ??= new();
        PlaySessions ??= new();
        PlaySessionPlayers ??= new();

        if (BoardgameLinks == null || BoardgameLinks.Count == 0)
        {
            BoardgameLinks = new();

            foreach (var bg in Boardgames)
            {
                MigrationHelper.ConvertToBoardGameLink(BoardgameLinks, LinkTypes.Category, bg.CategoryIdsAsString, bg.Id);
                MigrationHelper.ConvertToBoardGameLink(BoardgameLinks, LinkTypes.Mechanic, bg.MechanicIdsAsString, bg.Id);
                MigrationHelper.ConvertToBoardGameLink(BoardgameLinks, LinkTypes.Type, bg.TypeIdsAsString, bg.Id);
                MigrationHelper.ConvertToBoardGameLink(BoardgameLinks, LinkTypes.Tag, bg.TagIdsAsString, bg.Id);
            }
        }
    }
}
