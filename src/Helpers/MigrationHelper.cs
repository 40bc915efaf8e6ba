/*
 * Moves user data from the old v1 database into the current DataRepository. NeedsMigrate decides
 * this from two files: migration runs only while the v1 database exists and its migrated copy does
 * not. EnsureMigratedToEFCoreDatabaseAsync reads every v1 table into a BackupData, splits the id
 * lists stored on each board game into BoardGameLink rows, and restores that backup into the new
 * repository. It then renames the v1 file to the migrated location so later calls skip the work.
 * ReUpgradedDatabase undoes that rename after purging user data and runs the migration again.
 */
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Models.Enumerations;
using Dradavex.MyBoardGameCollection.Models.User;

namespace Dradavex.MyBoardGameCollection.Helpers;

public static class MigrationHelper
{
    /// <summary>
    /// The checks run in this order, so an existing migrated copy wins: if both files exist,
    /// nothing is migrated.
    /// </summary>
    public static bool NeedsMigrate()
    {
        if (File.Exists(Data.v1.Repository.DatabaseLocationMigrated)) return false;
        if (!File.Exists(Data.v1.Repository.DatabaseLocation)) return false;

        return true;
    }

    /// <summary>
    /// Returns true when the v1 database has no tables, after closing and deleting it; a failure
    /// while deleting is reported and still yields true. A null table list compares unequal to 0,
    /// so it counts as not empty.
    /// </summary>
    public static async Task<bool> HasEmptyDatabase(Data.v1.Repository repository)
    {
        var collections = await repository.GetTables();

        if (collections?.Count == 0)
        {
            try
            {
                // The connection is closed first so the database file is released before the
                // delete.
                await repository.CloseDatabase();

                if (File.Exists(Data.v1.Repository.DatabaseLocation)) File.Delete(Data.v1.Repository.DatabaseLocation);
            }
            catch (Exception err)
            {
                AnalyticsHelper.SendCrash(err);
                err.LogDebug();
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Appends one link per id parsed from idsString, each with a fresh id and both timestamps set
    /// to now; a null or empty string adds nothing. It is called once per link type for the same
    /// game, so all four kinds go into the same list.
    /// </summary>
    public static void ConvertToBoardGameLink(List<BoardGameLink> boardgameLinks, LinkTypes linkType, string idsString,
        string boardgameId)
    {
        if (string.IsNullOrEmpty(idsString)) return;

        foreach (var id in idsString.ConvertFromString())
            boardgameLinks.Add(new BoardGameLink
            {
                Id = Helper.NewBase64(),
                CreatedOn = DateTime.Now,
                UpdatedOn = DateTime.Now,
                BoardGameId = boardgameId,
                LinkType = linkType,
                LinkId = id
            });
    }

    public static async Task<string> EnsureMigratedToEFCoreDatabaseAsync(Data.v1.Repository repository, DataRepository dataRepository)
    {
        // Returns null when there is nothing to migrate and on success; caught errors come back as
        // a message starting with "ERROR: ".
        if (!NeedsMigrate()) return null;

        var collections = await repository.GetTables();

        // This branch returns once the file is deleted, as there is nothing to migrate. It returns
        // an error when the delete throws.
        if (collections?.Count == 0)
            try
            {
                await repository.CloseDatabase();

                if (File.Exists(Data.v1.Repository.DatabaseLocation)) File.Delete(Data.v1.Repository.DatabaseLocation);

                return null;
            }
            catch (Exception err)
            {
                AnalyticsHelper.SendCrash(err);
                err.LogDebug();
                return "ERROR: " + err.Message;
            }

        // get old board games
        var oldBoardGames = await repository.GetBoardGames();

        // convert the board games to seperated links
        var boardgameLinks = new List<BoardGameLink>();
        // Four link types are gathered for every game before the backup is built, because the new
        // BoardGame mapping below carries no id strings and these relations travel only as
        // BoardGameLink rows.
        foreach (var bg in oldBoardGames)
        {
            ConvertToBoardGameLink(boardgameLinks, LinkTypes.Category, bg.CategoryIdsAsString, bg.Id);
            ConvertToBoardGameLink(boardgameLinks, LinkTypes.Mechanic, bg.MechanicIdsAsString, bg.Id);
            ConvertToBoardGameLink(boardgameLinks, LinkTypes.Type, bg.TypeIdsAsString, bg.Id);
            ConvertToBoardGameLink(boardgameLinks, LinkTypes.Tag, bg.TagIdsAsString, bg.Id);
        }

        // create backup data
        var backup = new Data.Objects.BackupData
        {
            Collections = (await repository.GetCollections()).Select(x => new Models.User.Collection
            {
                ColorAsHex = x.ColorAsHex,
                Description = x.Description,
                Id = x.Id,
                Name = x.Name
            }).ToList(),
            Languages = (await repository.GetLanguages()).Select(x => new Models.User.Language
            {
                Id = x.Id,
                Name = x.Name,
                TwoLetterCode = x.TwoLetterCode
            }).ToList(),
            Tags = (await repository.GetTags()).Select(x => new Tag
            {
                BackgroundColorAsHex = x.BackgroundColorAsHex,
                Description = x.Description,
                Id = x.Id,
                Name = x.Name,
                TextColorAsHex = x.TextColorAsHex
            }).ToList(),
            Medias = (await repository.GetMedias()).Select(x => new Media
            {
                Id = x.Id,
                BoardGameId = x.BoardGameId,
                IsCustom = x.IsCustom,
                Name = x.Name,
                Type = x.Type,
                Url = x.Url,
                UrlThumb = x.UrlThumb
            }).ToList(),
            Boardgames = oldBoardGames.Select(x => new Models.User.BoardGame
            {
                AlternativeNamesAsString = x.AlternativeNamesAsString,
                ArtistsAsString = x.ArtistsAsString,
                AveragePlayTimeInMinutesHigh = x.AveragePlayTimeInMinutesHigh,
                AveragePlayTimeInMinutesLow = x.AveragePlayTimeInMinutesLow,
                AwardsAsString = x.AwardsAsString,
                Barcode = x.Barcode,
                CloudId = x.CloudId,
                CollectionId = x.CollectionId,
                ComplexityId = x.ComplexityId,
                Description = x.Description,
                DesignersAsString = x.DesignersAsString,
                Id = x.Id,
                ImageUrl = x.ImageUrl,
                ImageUrlThumb = x.ImageUrlThumb,
                IsDigital = x.IsDigital,
                IsFavorite = x.IsFavorite,
                LanguageDependency = x.LanguageDependency,
                LanguageId = x.LanguageId,
                MinimumAge = x.MinimumAge,
                Name = x.Name,
                NameToSortOn = x.NameToSortOn,
                Notes = x.Notes,
                NumberOfPlayersMaximum = x.NumberOfPlayersMaximum,
                NumberOfPlayersMinimum = x.NumberOfPlayersMinimum,
                ParentGameId = x.ParentGameId,
                PublishedYear = x.PublishedYear,
                PublishersAsString = x.PublishersAsString,
                PurchasedOn = x.PurchasedOn,
                PurchasedPrice_x1000 = x.PurchasedPrice_x1000,
                PurchasedPriceCurrency = x.PurchasedPriceCurrency,
                ScoreInPercent = x.ScoreInPercent,
                Weight_x1000 = x.Weight_x1000
            }).ToList(),
            BoardgameLinks = boardgameLinks,
            Persons = (await repository.GetPlayers()).Select(x => new Models.User.Person
            {
                Id = x.Id,
                Name = x.Name,
                Notes = x.Notes
            }).ToList(),
            Locations = (await repository.GetLocations()).Select(x => new Models.User.Location
            {
                Id = x.Id,
                Name = x.Name,
                Notes = x.Notes
            }).ToList(),
            PlaySessions = (await repository.GetPlaySessions()).Select(x => new PlaySession
            {
                Id = x.Id,
                HasFinishedGame = x.HasFinishedGame,
                LocationId = x.LocationId,
                LocationName = x.LocationName,
                Notes = x.Notes,
                NumberOfPlays = x.NumberOfPlays,
                PlayedGameId = x.PlayedGameId,
                PlayedGameTitle = x.PlayedGameTitle,
                PlayedOn = x.PlayedOn,
                TimePlayedInMinutes = x.TimePlayedInMinutes
            }).ToList(),
            PlaySessionPlayers = (await repository.GetPlaySessionPlayers()).Select(x => new PlaySessionPlayer
            {
                ColorName = x.ColorName,
                HasWon = x.HasWon,
                Id = x.Id,
                Notes = x.Notes,
                PlayerId = x.PlayerId,
                PlayerName = x.PlayerName,
                PlaySessionId = x.PlaySessionId,
                Score = x.Score
            }).ToList()
        };

        // convert v1 data to ef core
        BackupRestoreHelper.Backup(backup, null);
        // The restore happens before the v1 file is touched, so if it throws, the v1 file stays in
        // place and NeedsMigrate still returns true on the next call.
        await dataRepository.RestoreBackupAsync(backup, true);

        // close the current database connection
        await repository.CloseDatabase();

        // replace database
        try
        {
            // Any older migrated copy is deleted first because File.Move without an overwrite flag
            // throws when the destination exists; after the move NeedsMigrate returns false.
            var backupLocation = Data.v1.Repository.DatabaseLocationMigrated;

            if (File.Exists(backupLocation)) File.Delete(backupLocation);

            File.Move(Data.v1.Repository.DatabaseLocation, backupLocation);
        }
        catch (Exception err)
        {
            AnalyticsHelper.SendCrash(err);
            err.LogDebug();
            return "ERROR: " + err.Message;
        }

        return null;
    }

    /// <summary>
    /// Does nothing and returns null unless a migrated copy exists. Otherwise it purges current
    /// user data and makes the migrated copy the v1 database again; if a v1 database is already
    /// there, it keeps that one and deletes the copy instead. Either way NeedsMigrate is true
    /// again, so the final call repeats the full migration with a fresh v1 repository.
    /// </summary>
    internal static async Task<string> ReUpgradedDatabase(DataRepository dataRepository)
    {
        if (!File.Exists(Data.v1.Repository.DatabaseLocationMigrated)) return null;

        await dataRepository.PurgeUserDataAsync();

        if (!File.Exists(Data.v1.Repository.DatabaseLocation))
            File.Move(Data.v1.Repository.DatabaseLocationMigrated, Data.v1.Repository.DatabaseLocation);
        else
            File.Delete(Data.v1.Repository.DatabaseLocationMigrated);

        return await EnsureMigratedToEFCoreDatabaseAsync(new Data.v1.Repository(), dataRepository);
    }
}
