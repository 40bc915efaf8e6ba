using System.Text.RegularExpressions;
using Android.StandIn;
using Dradavex.MyBoardGameCollection.Data;
using Launcher;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Dradavex.MyBoardGameCollection.Tests;

/// <summary>
/// The My Games tab, an own game's detail page and its edit form, driven on the phone's screen as a user does.
/// </summary>
[Collection("phone")]
public class CollectionJobsTests
{
    // The first visit of My Games asks for a collection; "Owned" is picked.
    private static Screen OpenMyGames()
    {
        var screen = StartTests.Launch();
        Assert.Contains("-- popup SingleSelectPopupPage --", screen.Send("tab My games"));
        screen.Send("tap Owned");
        return screen;
    }

    // The list's Add opens the edit form; its Add saves and goes back to the list.
    private static string AddGame(Screen screen, string name, params string[] lines)
    {
        screen.Send("tap Add");
        screen.Send("type Name " + name);
        foreach (var line in lines)
            screen.Send(line);
        return screen.Send("tap Add");
    }

    private static long Count(string table)
    {
        using var connection = new SqliteConnection("Data Source=" + DataRepository.DatabaseLocation + ";Pooling=False");
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = "SELECT COUNT(*) FROM " + table;
        return (long)command.ExecuteScalar();
    }

    [Fact]
    public void MyGamesAsksForACollectionAddsAGameAndSwitchesCollection()
    {
        using var screen = StartTests.Launch();
        screen.Send("tab My games");
        // Closed without a pick, the list still opens its filter, and asks again once it is applied.
        screen.Send("back");
        screen.Send("tap OpenFilter");
        screen.Send("tap Tags");
        screen.Send("tap Select");
        Assert.Contains("-- popup SingleSelectPopupPage --", screen.Send("tap Ok"));
        screen.Send("tap Owned");
        Assert.Contains("== Owned ==", screen.Render());
        Assert.Contains("No results", screen.Render());

        // Name and collection are required; the form stays open.
        screen.Send("tap Add");
        var refused = screen.Send("tap Add");
        Assert.Contains("[toast] Collection & Name are required", screen.Printed);
        Assert.Contains("[Name: ]", refused);

        screen.Send("type Name Catan");
        var list = screen.Send("tap Add");
        Assert.Contains("== Owned (1) ==", list);
        Assert.Contains("- Catan", list);

        // The collection button offers the collections that have games.
        Assert.Contains("== Owned (1) ==", AddGame(screen, "Azul", "type Collection Wishlist"));
        Assert.Contains("- Wishlist", screen.Send("tap Owned"));
        var wishlist = screen.Send("tap Wishlist");
        Assert.Contains("== Wishlist (1) ==", wishlist);
        Assert.Contains("- Azul", wishlist);
        Assert.DoesNotContain("Catan", wishlist);
    }

    [Fact]
    public void MyGamesFindsByNameFiltersAndClearsTheFilter()
    {
        using var screen = OpenMyGames();
        AddGame(screen, "Catan", "type Players min 3", "type Players max 4", "type Year 1995");
        AddGame(screen, "Azul", "type Players min 2", "type Players max 4", "type Year 2017");

        // The name entry's search key.
        screen.Send("type Filter cat");
        var found = screen.Send("enter searchEntry");
        Assert.Contains("- Catan", found);
        Assert.DoesNotContain("Azul", found);
        var cleared = screen.Send("tap ClearFilter");
        Assert.Contains("- Azul", cleared);
        Assert.Contains("- Catan", cleared);

        // The filter popup; the red cross clears it.
        screen.Send("tap OpenFilter");
        screen.Send("type Players 2");
        var filtered = screen.Send("tap Ok");
        Assert.Contains("2 player(s)", filtered);
        Assert.Contains("- Azul", filtered);
        Assert.DoesNotContain("Catan", filtered);
        screen.Send("tap OpenFilter");
        screen.Send("tap Clear");
        screen.Send("type Year 1995");
        filtered = screen.Send("tap Ok");
        Assert.Contains("- Catan", filtered);
        Assert.DoesNotContain("Azul", filtered);
        Assert.Contains("- Azul", screen.Send("tap ClearFilter"));
    }

    [Fact]
    public void RandomPicksAGameAndSortAndLetterJumpAskForPremium()
    {
        using var screen = OpenMyGames();
        // Random on an empty list is ignored.
        Assert.Contains("== Owned ==", screen.Send("tap RANDOM"));
        AddGame(screen, "Catan");

        // Sort and letter jump for an unpaid user: the purchase popup, nothing spent.
        screen.Send("tap OpenSort");
        Assert.Contains("[dialog] Sort by", screen.Printed);
        Assert.Contains("-- popup PurchasePopupPage --", screen.Send("Name ↑"));
        screen.Send("back");
        Assert.Contains("-- popup PurchasePopupPage --", screen.Send("tap C"));
        screen.Send("back");
        Assert.Equal(0, Maui.App.RewardTracker.AdFreeTotalMinutesRemaining);

        Assert.Contains("== Catan (0) ==", screen.Send("tap RANDOM"));
    }

    [Fact]
    public void ExportWritesTheListToCsvAndSharesItOrShowsTheError()
    {
        using var screen = OpenMyGames();
        AddGame(screen, "Catan", "type Year 1995");

        screen.Send("tap EXPORT");
        Assert.True(screen.Asking);
        screen.Send("my-games.csv");
        Assert.Contains("[share] Export: ", StartTests.WaitFor(screen, "[share] Export: "));
        Assert.StartsWith("Catan,1995,", File.ReadAllText(Path.Combine(Phone.DataFolder, "external", "CSV", "my-games.csv")));

        // A name in a folder that doesn't exist fails: its error shows as an error, not as a success.
        screen.Send("tap EXPORT");
        screen.Send("missing/my-games.csv");
        Assert.Contains("[toast] Error: Export Failed", StartTests.WaitFor(screen, "[toast] Error: Export Failed"));
        Assert.DoesNotContain("[share]", screen.Printed);
    }

    [Fact]
    public void DetailShowsMyGameMarksItFavouriteShowsBarcodeSharesAndDeletesIt()
    {
        using var screen = OpenMyGames();
        AddGame(screen, "Catan", "type Year 1995", "type Players min 3", "type Players max 4", "type Barcode 4002051693");

        var detail = screen.Send("tap Catan");
        Assert.Contains("== Catan (1995) ==", detail);
        Assert.Contains("Players 3-4", detail);
        Assert.Contains("toolbar: [DELETE]", detail);
        // A game made by hand has no catalogue comments, videos or recommendations.
        Assert.DoesNotContain("[Comments]", detail);

        // The list shows the favourite.
        screen.Send("tap ToggleFavorite");
        Assert.Contains("[IsFavorite]", screen.Send("back"));
        screen.Send("tap Catan");

        Assert.Contains("-- popup BarcodePopupPage --\n  4002051693", screen.Send("tap Barcode").ReplaceLineEndings("\n"));
        screen.Send("back");
        screen.Send("tap Share");
        Assert.Contains("[share] Catan: Catan Checkout Catan https://boardgamegeek.com/geeksearch.php?action=search&objecttype=boardgame&q=Catan", screen.Printed);

        // Confirmed, the game goes and its links and media with it.
        foreach (var line in new[] { "tap Edit", "tap Tags", "tap NEW", "Strategy", "tap Strategy", "tap Select", "tap + Urls", "type NAME Rules", "type URL http://127.0.0.1/rules", "tap Save", "back" })
            screen.Send(line);
        Assert.Equal(2, Count("_bg_BoardGameLink") + Count("_bg_Media"));
        Assert.Contains("-- popup ConfirmPopupPage --", screen.Send("tap DELETE"));
        var list = screen.Send("tap Yes");
        Assert.Contains("== Owned ==", list);
        Assert.DoesNotContain("Catan", list);
        Assert.Equal(0, Count("_bg_BoardGame") + Count("_bg_BoardGameLink") + Count("_bg_Media"));
    }

    [Fact]
    public void EditSavesOnLeavingAndAddsMediaThatTheDetailShows()
    {
        using var screen = OpenMyGames();
        // A deleted game's page is closed: it reloads nothing when Catan's media change below.
        AddGame(screen, "Azul");
        foreach (var line in new[] { "tap Azul", "tap DELETE", "tap Yes" })
            screen.Send(line);
        AddGame(screen, "Catan");
        screen.Send("tap Catan");
        Assert.Contains("== Edit Catan ==", screen.Send("tap Edit"));

        // A media item without a name is refused, and its popup stays open for the name.
        screen.Send("tap + Images");
        Assert.Contains("-- popup MediaEditPopupPage --", screen.Send("tap Save"));
        Assert.Single(Regex.Matches(screen.Printed, Regex.Escape("[toast] Name is required.")));
        Assert.Equal(0, Count("_bg_Media"));
        foreach (var line in new[] { "type NAME Box", "type URL http://127.0.0.1/box.jpg", "tap Save",
                     "tap + Urls", "type NAME Rules", "type URL http://127.0.0.1/rules", "tap Save" })
            screen.Send(line);
        Assert.Contains("- Rules", screen.Send("tap Urls"));
        screen.Send("tap Rules");
        screen.Send("type NAME Rulebook");
        screen.Send("tap Save");
        screen.Send("back");

        // Leaving the form saves it, and the detail shows the change.
        screen.Send("type Year 1995");
        var detail = screen.Send("back");
        Assert.Contains("== Catan (1995) ==", detail);
        Assert.Contains("Year 1995", detail);

        // The link, stored under its new name, opens in the browser.
        screen.Send("tap Rulebook");
        Assert.Contains("[browser] http://127.0.0.1/rules", screen.Printed);

        // The main image first, then the game's own; "use as main image" makes it the cover.
        Assert.Contains("-- popup ImagePopupPage --\n  Catan", screen.Send("tap (row)").ReplaceLineEndings("\n"));
        screen.Send("back");
        screen.Send("tap >");
        Assert.Contains("-- popup ImagePopupPage --\n  Box", screen.Send("tap (row)").ReplaceLineEndings("\n"));
        Assert.DoesNotContain("-- popup", screen.Send("tap Use as main image"));
        Assert.Contains("[Image URL: http://127.0.0.1/box.jpg]", screen.Send("tap Edit"));

        // Deleting the shown picture takes the detail back to the first one.
        screen.Send("tap Images");
        screen.Send("tap Box");
        Assert.DoesNotContain("Box", screen.Send("tap Delete"));
        screen.Send("back");
        screen.Send("back");
        Assert.Contains("-- popup ImagePopupPage --\n  Catan", screen.Send("tap (row)").ReplaceLineEndings("\n"));
    }

    [Fact]
    public void DetailLogsAPlayAndLendsTheGameAndTheEditClearsTheLoan()
    {
        using var screen = OpenMyGames();
        AddGame(screen, "Catan");
        screen.Send("tap Catan");

        Assert.Contains("[game: catan]", screen.Send("tap Play sessions").ToLowerInvariant());
        screen.Send("back");

        // Without a borrower nothing is saved; a new person can be made.
        Assert.Contains("-- popup LoanPopupPage --", screen.Send("tap Loaned by"));
        screen.Send("tap Save");
        Assert.Contains("[Loaned by: ]", screen.Send("tap Edit"));
        screen.Send("back");
        screen.Send("tap Loaned by");
        screen.Send("type Loaned by - NEW -");
        Assert.True(screen.Asking);
        screen.Send("Anna");
        Assert.DoesNotContain("-- popup", screen.Send("tap Save"));
        screen.Send("back");
        Assert.Contains("Loaned by Anna", screen.Send("tap Catan"));

        // The filter for loaned games only; the edit form clears the loan and sets it again.
        screen.Send("back");
        screen.Send("tap OpenFilter");
        screen.Send("tap Only loaned");
        Assert.Contains("- Catan", screen.Send("tap Ok"));
        screen.Send("tap Catan");
        Assert.Contains("[Loaned by: Anna]", screen.Send("tap Edit"));
        Assert.Contains("[Loaned by: ]", screen.Send("tap ClearLoanedBy"));
        Assert.DoesNotContain("Loaned by Anna", screen.Send("back"));
        screen.Send("tap Edit");
        screen.Send("type Loaned by Anna");
        Assert.Contains("Loaned by Anna", screen.Send("back"));
    }

    [Fact]
    public void EditLinksTagsAndMechanicsSetsTheCoverByUrlAndScansTheBarcode()
    {
        using var screen = OpenMyGames();
        AddGame(screen, "Catan");
        screen.Send("tap Catan");
        screen.Send("tap Edit");

        // A new tag is made in the picker.
        screen.Send("tap Tags");
        screen.Send("tap NEW");
        Assert.Contains("- [Glyph] | Strategy", screen.Send("Strategy"));
        screen.Send("tap Strategy");
        screen.Send("tap Select");
        screen.Send("tap Mechanics");
        screen.Send("tap Cooperative Game");
        Assert.Contains("Cooperative Game", screen.Send("tap Select"));
        screen.Send("tap Mechanics");
        screen.Send("tap Dice Rolling");
        Assert.Contains("Cooperative Game\n  Dice Rolling", screen.Send("tap Select").ReplaceLineEndings("\n"));

        // A blank URL is refused; the image search is premium.
        screen.Send("tap SelectImage");
        screen.Send("tap Url");
        Assert.Contains("[Image URL: ]", screen.Send("tap Save"));
        screen.Send("tap SelectImage");
        screen.Send("tap Url");
        screen.Send("type Entry http://127.0.0.1/cover.jpg");
        Assert.Contains("[Image URL: http://127.0.0.1/cover.jpg]", screen.Send("tap Save"));
        screen.Send("tap SelectImage");
        Assert.Contains("-- popup PurchasePopupPage --", screen.Send("tap Search"));
        screen.Send("back");

        // The scanner stand-in reads the typed code.
        Assert.Contains("-- popup BarcodeScanPopupPage --", screen.Send("tap Barcode"));
        screen.Send("type Barcode 4002051693");
        Assert.Contains("[Barcode: 4002051693]", screen.Send("tap Ok"));

        var detail = screen.Send("back");
        Assert.Contains("Tags Strategy", detail);
        Assert.Contains("Mechanics Cooperative Game & Dice Rolling", detail);
        Assert.Contains("Barcode 4002051693", detail);
    }
}
