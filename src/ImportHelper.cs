/*
 * Imports a user's BoardGameGeek collection and logged plays into the local data repository,
 * updating games imported before and adding the rest. SyncFromBoardGameGeek loads one
 * SupportingDataForImportBoardGameGeek object, hands the same instance to the game step and then
 * the play step, and reports any escaping exception before rethrowing it. Imported records are
 * recognised by marker text in their Notes: "bgg-boardgame-id: N." for games (written by
 * CreateNote) and "bgg-play-id: N." for plays. Errors for a single game, batch or play are logged
 * and skipped, so one bad item does not stop the import.
 */
namespace Dradavex.MyBoardGameCollection
{
    using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek;
    using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.UserGameResultObjects;
    using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.UserPlayResultObjects;
    using Dradavex.MyBoardGameCollection.Data;
    using Dradavex.MyBoardGameCollection.Data.Objects;
    using Dradavex.MyBoardGameCollection.Events;
    using Dradavex.MyBoardGameCollection.Helpers;
    using Dradavex.MyBoardGameCollection.Maui;
    using Dradavex.MyBoardGameCollection.Models.Enumerations;
    using Dradavex.MyBoardGameCollection.Models.User;
    using Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using Player = Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.UserPlayResultObjects.Player;

    public static class ImportHelper
    {
        /// <summary>
        /// Pairs a stored game's id with the cloud id and name of its parent game; the last loop of
        /// SyncGamesFromBoardGameGeek reads these entries to set ParentGameId.
        /// </summary>
        private class Expansion
        {
            public string Id { get; internal set; }

            public int ParentCloudId { get; set; }

            public string ParentName { get; set; }
        }

        /// <summary>
        /// Imports the games and plays for the given user from the BGG API.
        /// Games that were already imported are updated, new ones are added.
        /// </summary>
        /// <param name="username">The user to get the games for</param>
        /// <param name="eventAggregator">The event aggregator</param>
        /// <param name="dataRepository">The data repository to use</param>
        /// <param name="onProgress">Action to execute when the progress on the import changes</param>
        public static async Task SyncFromBoardGameGeek(string username, DataRepository dataRepository, IEventAggregator eventAggregator, Action<string> onProgress)
        {
            // Started outside the try so the finally block logs the elapsed time on both success
            // and failure.
            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                // Loaded once; the same instance is passed to both steps below.
                var supportingData = await dataRepository.GetSupportingDataForImportBoardGameGeek();

                await SyncGamesFromBoardGameGeek(username, dataRepository, supportingData, onProgress);
                await SyncPlaysFromBoardGameGeek(username, dataRepository, supportingData, onProgress);
            }
            catch (Exception ex)
            {
                // The crash report is tagged with the username, and the exception is rethrown so
                // the caller still sees the failure. Per-item errors inside the two steps are
                // caught there and never reach this block.
                AnalyticsHelper.SendCrash(ex, new Dictionary<string, string>() { { "username", username } });
                throw;
            }
            finally
            {
                Helper.LogDebug($"Import took {stopwatch.ElapsedMilliseconds}ms.");
            }
        }

        /// <summary>
        /// Splits the user's collection into games already imported and new ones. Existing games
        /// get their collection and notes refreshed, and new games are fetched in batches of 20,
        /// converted to BoardGame, tagged and saved.
        /// </summary>
        private static async Task SyncGamesFromBoardGameGeek(string username, DataRepository dataRepository, SupportingDataForImportBoardGameGeek supportingData, Action<string> onProgress)
        {
            //2) Determine which games are new compared to our database
            var usergames = await BoardGameGeekHelper.GetUserGamesAsync(username, 1);
            // A null or empty collection ends the method before any update, import or expansion
            // linking.
            if (usergames == null || !usergames.Any())
                return;

            // Both lists use the same test with opposite results, so every user game lands in
            // exactly one of them.
            var existingUsergames = usergames.Where((x) =>
            {
                var cloudIdString = "bgg-boardgame-id: " + x.CloudId;

                return supportingData.IsAlreadyImported(x, cloudIdString);
            }).ToList();

            var newUsergames = usergames.Where((x) =>
            {
                var cloudIdString = "bgg-boardgame-id: " + x.CloudId;

                return !supportingData.IsAlreadyImported(x, cloudIdString);
            }).ToList();

            //2.2) update existing games
            foreach (var existingUsergame in existingUsergames)
            {
                var bggCollection = await supportingData.GetOrCreateCollection(dataRepository, existingUsergame);
                // The rebuilt note embeds today's date, so a note saved on an earlier day no
                // longer matches and the game is rewritten even when nothing else changed.
                var notes = CreateNote(existingUsergame);

                // The trailing "." matches the end of the id as CreateNote writes it, so id 12
                // does not match a note holding "bgg-boardgame-id: 123.".
                var existingGame = supportingData.BoardGames.FirstOrDefault((x) => (x.Notes ?? "").Contains("bgg-boardgame-id: " + existingUsergame.CloudId + "."));
                onProgress?.Invoke(existingGame.Name);
                // The game is written only when its collection or its note text differs from what
                // the import would set.
                if (existingGame.CollectionId != bggCollection.Id || !string.Equals(existingGame.Notes, notes))
                {
                    // The full entity is reloaded by id; the supporting-data instance is used only
                    // for the comparison above.
                    var existingGameToUpdate = await dataRepository.GetByIdAsync<BoardGame>(existingGame.Id, true, false);
                    existingGameToUpdate.CollectionId = bggCollection.Id;
                    existingGameToUpdate.Notes = notes;

                    await dataRepository.UpsertAsync<BoardGame, BoardGameSavedEvent>(existingGameToUpdate, false, true);

                    Helper.LogDebug("Game Import Updated. Game: " + existingUsergame.Name + ".");
                }
                else
                {
                    Helper.LogDebug("Game Import NOT Updated. Game: " + existingUsergame.Name + ".");
                }
            }

            //2.3) Import all games we don't have imported already.
            var api = new BoardGameGeekCloudService();
            var expansions = new List<Expansion>();
            // Example: 45 new games are requested as ranges starting at 0, 20 and 40, with sizes
            // 20, 20 and 5.
            var maxCount = 20;
            var index = 0;
            while (index < newUsergames.Count)
            {
                try
                {
                    // Math.Min keeps the last range inside the list when fewer than maxCount games
                    // remain.
                    var rangeNewUsergames = newUsergames.GetRange(index, Math.Min(maxCount, newUsergames.Count - index));
                    var ids = rangeNewUsergames.Select(x => x.CloudId).ToList();
                    var detailItems = await api.GetDetailForIdsAsync(ids);
                    // Detail items are matched to requested games by position: the i-th detail
                    // item is taken as the i-th game in rangeNewUsergames.
                    for (int rangeIndex = 0; rangeIndex < detailItems.Count; rangeIndex++)
                    {
                        var detailItem = detailItems[rangeIndex];
                        var newUsergame = rangeNewUsergames[rangeIndex];
                        // A failure here is logged for this game only, and the loop continues with
                        // the next detail item.
                        try
                        {
                            // A non-numeric detail id makes int.Parse throw, which lands in the
                            // per-game catch.
                            var images = await BoardGameGeekHelper.GetImages(int.Parse(detailItem.Id));
                            onProgress?.Invoke(newUsergame.Name);
                            var bggCollection = await supportingData.GetOrCreateCollection(dataRepository, newUsergame);
                            var bggTag = await supportingData.GetOrCreateTag(dataRepository, newUsergame);

                            // The detail view model is built from the API item and images first,
                            // then converted into the BoardGame entity that gets saved.
                            var boardgame = await (await BoardGameForDetail.FromApi(detailItem, images, dataRepository)).ConvertCloudObjectsToBoardGame(dataRepository);
                            boardgame.CollectionId = bggCollection.Id;
                            boardgame.Notes = CreateNote(newUsergame);

                            // The tag link is added only when a tag was returned; ??= creates the
                            // link list when it is still null.
                            if (bggTag != null)
                            {
                                (boardgame.LinkItems ??= new List<BoardGameLink>()).Add(new BoardGameLink { LinkType = LinkTypes.Tag, LinkId = bggTag.Id });
                            }

                            await dataRepository.UpsertAsync<BoardGame, BoardGameSavedEvent>(boardgame, false, true);

                            Helper.LogDebug("Game Import Added. Game: " + newUsergame.Name + ".");
                            await Task.Delay(50);
                        }
                        catch (Exception ex)
                        {
                            Helper.LogDebug($"Error synchronizing boardgame (name: {newUsergame.Name}. id: {newUsergame.CloudId}): {ex.Message}");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failing batch request is logged with its start index; the index still
                    // advances below, so the next batch is tried.
                    Helper.LogDebug($"Error synchronizing boardgames (index: {index}): {ex.Message}");
                }
                // Advanced outside the try so a failed batch cannot repeat forever.
                index = index + maxCount;
            }

            //finally, update expansions.
            foreach (var expansion in expansions)
            {
                // Only entries with a local id and a positive parent cloud id are linked; the
                // parent is found by the string form of its cloud id.
                if (!string.IsNullOrEmpty(expansion.Id) && expansion.ParentCloudId > 0)
                {
                    var parentItem = await dataRepository.GetFirstOrDefaultAsync<BoardGame>(null, x => x.CloudId == expansion.ParentCloudId.ToString(), null, false);
                    if (parentItem != null)
                    {
                        var existingExpansion = await dataRepository.GetByIdAsync<BoardGame>(expansion.Id, true, false);
                        existingExpansion.ParentGameId = parentItem.Id;
                        await dataRepository.UpsertAsync<BoardGame, BoardGameSavedEvent>(existingExpansion, false, false);
                    }
                }
            }
        }

        /// <summary>
        /// Turns each BGG play not yet imported into a PlaySession plus one PlaySessionPlayer per
        /// listed player, creating or reusing locations, games and people through the supporting
        /// data.
        /// </summary>
        private static async Task SyncPlaysFromBoardGameGeek(string username, DataRepository dataRepository, SupportingDataForImportBoardGameGeek supportingData, Action<string> onProgress)
        {
            var plays = await BoardGameGeekHelper.GetUserPlaysAsync(username, 1);
            // Only null ends the method early; an empty list just skips the loop.
            if (plays == null)
                return;

            foreach (var bggPlay in plays)
            {
                try
                {
                    onProgress?.Invoke(bggPlay.Date + ": " + bggPlay.Item?.Name);
                    // Progress is reported before this check, so plays that are skipped still
                    // appear in the progress text.
                    if (supportingData.IsAlreadyImported(bggPlay))
                        continue;

                    var ps = new PlaySession();

                    var location = await supportingData.GetOrCreateLocation(dataRepository, bggPlay.Location);
                    ps.LocationId = location?.Id;
                    ps.LocationName = location?.Name;
                    var boardgame = await supportingData.GetOrCreateBoardGame(dataRepository, bggPlay.Item);
                    ps.PlayedGameId = boardgame?.Id;
                    ps.PlayedGameTitle = boardgame?.Name;
                    // Only "0" counts as finished; any other value, including null, marks the game
                    // as unfinished.
                    ps.HasFinishedGame = bggPlay.Incomplete == "0";
                    ps.Notes = bggPlay.Comments ?? "";
                    // The blank-line separator is added only when the play has a comment, so an
                    // empty comment yields just the marker line.
                    if (!string.IsNullOrEmpty(ps.Notes))
                        ps.Notes += "\n\n";
                    ps.Notes += "bgg-play-id: " + bggPlay.Id + ". bgg-imported-on: " + DateTime.Now.ToShortDateString();
                    // Fallbacks: a missing or unparseable quantity becomes 1, a date not in
                    // yyyy-MM-dd form becomes today at midnight, and a bad length becomes 0
                    // minutes.
                    if (int.TryParse(bggPlay.Quantity, out var nrOfPlays))
                        ps.NumberOfPlays = nrOfPlays;
                    else
                        ps.NumberOfPlays = 1;
                    if (DateTime.TryParseExact(bggPlay.Date, "yyyy-MM-dd", null, DateTimeStyles.None, out var playDate))
                        ps.PlayedOn = playDate;
                    else
                        ps.PlayedOn = DateTime.Now.Date;
                    if (int.TryParse(bggPlay.Length, out var playLength))
                        ps.TimePlayedInMinutes = playLength;
                    else
                        ps.TimePlayedInMinutes = 0;

                    // The session is saved before its players because each player record refers to
                    // ps.Id.
                    await dataRepository.UpsertAsync<PlaySession, PlaySessionSavedEvent>(ps, false, true);

                    // A null Players object or player list produces an empty loop, leaving a
                    // session with no players.
                    foreach (var bggPlayer in bggPlay.Players?.Player ?? new List<Player>())
                    {
                        var psp = new PlaySessionPlayer();
                        psp.PlaySessionId = ps.Id;
                        // Only "1" counts as a win; any other value, including null, is a loss.
                        psp.HasWon = bggPlayer.Win == "1";
                        psp.ColorName = bggPlayer.Color;
                        if (!string.IsNullOrEmpty(bggPlayer.Startposition))
                        {
                            psp.Notes = "startposition: " + bggPlayer.Startposition;
                        }
                        var playgrouname = await supportingData.GetOrCreatePerson(dataRepository, bggPlayer);
                        psp.PlayerId = playgrouname?.Id;
                        psp.PlayerName = playgrouname?.Name;
                        psp.Score = bggPlayer.Score;

                        await dataRepository.UpsertAsync<PlaySessionPlayer, PlaySessionPlayerSavedEvent>(psp, false, true);
                    }
                    Helper.LogDebug("Play imported. Date: " + bggPlay.Date + ". Game: " + bggPlay.Item?.Name);
                }
                catch (Exception ex)
                {
                    // A failing play is logged with its date, game and id, and the loop moves on
                    // to the next play.
                    Helper.LogDebug($"Error synchronizing play (date: {bggPlay.Date}. boardgame: {bggPlay.Item?.Name}. id: {bggPlay.Id}): {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Builds the game note from the user's comment plus the import marker. Example: comment
        /// "Fun" and CloudId 42 give "Fun", a blank line, then the auto-import line and
        /// "bgg-boardgame-id: 42. bgg-imported-on: " with today's short date. A null or empty
        /// comment gives only the marker text. The "42." form is what the lookup in
        /// SyncGamesFromBoardGameGeek searches for.
        /// </summary>
        private static string CreateNote(UserGame existingUsergame)
        {
            var result = existingUsergame.Comment ?? "";
            if (!string.IsNullOrEmpty(result))
            {
                result += "\n\n";
            }
            result += "Created automatically for import from BoardGameGeek.\n"
                + "bgg-boardgame-id: " + existingUsergame.CloudId + "." +
                " bgg-imported-on: " + DateTime.Now.ToShortDateString();
            return result;
        }
    }
}
