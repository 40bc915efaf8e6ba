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

    // L11 + E1: the list's Add opens the edit form; its Add saves and goes back to the list.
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
        using var screen = OpenMyGames();
        Assert.Contains("== Owned ==", screen.Render());
        Assert.Contains("No results", screen.Render());

        // E1: name and collection are required; the form stays open.
        screen.Send("tap Add");
        var refused = screen.Send("tap Add");
        Assert.Contains("[toast] Collection & Name are required", screen.Printed);
        Assert.Contains("[Name: ]", refused);

        screen.Send("type Name Catan");
        var list = screen.Send("tap Add");
        Assert.Contains("== Owned (1) ==", list);
        Assert.Contains("- Catan", list);

        // L2: the collection button offers the collections that have games.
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

        // L3: the name entry's search key.
        screen.Send("type Filter cat");
        var found = screen.Send("enter searchEntry");
        Assert.Contains("- Catan", found);
        Assert.DoesNotContain("Azul", found);
        var cleared = screen.Send("tap ClearFilter");
        Assert.Contains("- Azul", cleared);
        Assert.Contains("- Catan", cleared);

        // L4: the filter popup; L5: the red cross clears it.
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
}
