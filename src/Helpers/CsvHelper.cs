/*
 * Writes lists of records as CSV files in a CSV subfolder of the application folder and hands the
 * result to the platform share sheet. StartExportForBoardGameList maps each board game to eight
 * columns. CreateCSV makes sure the folder exists and writes one line per record through
 * AppendCSVRecord. CleanUp replaces commas in values because fields are never quoted.
 * AskForFilename offers a timestamped name from GenerateFilename, which the user may edit or
 * cancel.
 */
using System.IO;
using Controls.UserDialogs.Maui;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Interfaces;
using Dradavex.MyBoardGameCollection.Maui.Extensions;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGames;
using PromptConfig = Dradavex.MyBoardGameCollection.Maui.Extensions.PromptConfig;

namespace Dradavex.MyBoardGameCollection.Helpers;

public static class CsvHelper
{
    /// <summary>
    /// Builds the timestamp, then an underscore and the cleaned extra text only when extra is
    /// non-empty, then a fixed suffix; with an empty extra the name is just the timestamp followed
    /// by "_(my-board-game-collection).csv".
    /// </summary>
    public static string GenerateFilename(string extra)
    {
        return DateTime.Now.ToString("yyyy-MM-dd_HHmmss") +
               (!string.IsNullOrEmpty(extra) ? "_" : "") +
               (!string.IsNullOrEmpty(extra) ? extra.CleanForFilename() : "") + "_(my-board-game-collection).csv";
    }

    public static string GetExportLocation()
    {
        var platformSpecific = DependencyService.Get<IPlatformSpecific>();
        return Path.Combine(platformSpecific.GetApplicationFolder(), "CSV");
    }

    public static void EnsureExportLocationExists()
    {
        var exportFolder = GetExportLocation();

        if (!Directory.Exists(exportFolder))
            Directory.CreateDirectory(exportFolder);
    }

    public static async Task<string> CreateCSV<T>(IEnumerable<T> records, string filename, Func<T, string[]> toArray)
    {
        EnsureExportLocationExists();
        var filepath = Path.Combine(GetExportLocation(), filename);

        // Passing false overwrites any existing file of the same name, and no header row is ever
        // written.
        using var sw = new StreamWriter(filepath, false);
        foreach (var record in records) await AppendCSVRecord(toArray(record), sw);

        return filepath;
    }

    private static async Task AppendCSVRecord(string[] record, StreamWriter sw)
    {
        for (var i = 0; i < record.Length; i++)
        {
            var value = CleanUp(record[i]);

            if (i == 0)
                await sw.WriteAsync(value);
            else
                await sw.WriteAsync("," + value);
        }

        await sw.WriteLineAsync();
    }

    /// <summary>
    /// Values are joined with bare commas, so a comma inside a value would split the column; "1,5"
    /// becomes "1.5", and null or empty gives an empty field.
    /// </summary>
    private static string CleanUp(string value)
    {
        if (string.IsNullOrEmpty(value)) return "";

        value = value.Replace(',', '.');

        return value;
    }

    public static async Task<string> AskForFilename(IUserDialogs userDialogs, string filterString)
    {
        var fileNameResult = await userDialogs.PromptAsync(new PromptConfig
        {
            Title = AppResources.Export,
            Text = GenerateFilename(filterString)
        });

        // Cancelling the prompt returns null instead of a filename.
        if (!fileNameResult.Ok) return null;

        return fileNameResult.Value;
    }

    public static async Task<string> StartExportForBoardGameList(IList<BoardGameForList> items, string filename, IHudDialog progressDialog)
    {
        try
        {
            var filepath = await CreateCSV(items, filename, item =>
            {
                var tempPlayers = (item.GetPlayerInfo() ?? "").Split(',');
                var numberOfPlayers = tempPlayers.Length > 0 ? tempPlayers[0] : "";
                var suggestedPlayerCount = item.MinimumAge > 0 ? item.MinimumAge + "+" : "";

                // When there is no age value and the first player-info piece is a short token like
                // "3+", that token moves to the suggested column and the players column is left
                // empty; with MinimumAge 10 the suggested column is "10+" and the players piece
                // stays.
                if (string.IsNullOrEmpty(suggestedPlayerCount) && !string.IsNullOrEmpty(numberOfPlayers) && numberOfPlayers.Length <= 4 && numberOfPlayers.Contains("+") && !numberOfPlayers.Contains(" "))
                {
                    suggestedPlayerCount = numberOfPlayers;
                    numberOfPlayers = "";
                }

                // Weight_x1000 is stored times 1000, so 2350 prints as 2.35 after the complexity
                // label.
                return
                [
                    item.Name,
                    item.PublishedYear.ToString(),
                    item.Weight_x1000 > 0 ? $"{AppResources.ComplexityOf} {item.Weight_x1000 / 1000d:0.00}" : "",
                    item.ScoreInPercentage > 0 ? $"{item.ScoreInPercentage}%" : "",
                    item.GetPlaytimeInfo(),
                    numberOfPlayers,
                    suggestedPlayerCount,
                    item.IsFavorite ? AppResources.IsFavorite : ""
                ];
            });

            // The share sheet is posted to the main thread, so the method returns before sharing
            // finishes; null signals success and a message string signals failure.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                UserDialogs.Instance.HideHud();

                await Share.RequestAsync(new ShareFileRequest
                {
                    Title = AppResources.Export,
                    File = new ShareFile(filepath, "text/csv")
                });
            });

            return null;
        }
        catch (Exception err)
        {
            AnalyticsHelper.SendCrash(err);
            err.LogDebug();

            return "Export Failed: " + err.Message;
        }
    }
}
