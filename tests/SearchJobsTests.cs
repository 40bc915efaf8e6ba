using System.Text.RegularExpressions;
using Android.StandIn;
using Dradavex.MyBoardGameCollection.ViewModels;
using Launcher;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Xunit;

namespace Dradavex.MyBoardGameCollection.Tests;

/// <summary>
/// The Search tab's jobs and the detail page of a catalogue game, run as a user does.
/// </summary>
[Collection("phone")]
public class SearchJobsTests
{
    private static Screen Search(string query)
    {
        var screen = StartTests.Launch();
        screen.Send("type Search " + query);
        screen.Send("enter Search");
        return screen;
    }

    // An empty query shows the help text; a search lists its games; a cleared search runs again from the history.
    [Fact]
    public void ATextSearchIsClearedAndRunAgainFromTheHistory()
    {
        using var screen = StartTests.Launch();
        Assert.Contains("[Barcode]", screen.Send("enter Search"));

        screen.Send("type Search catan");
        var found = screen.Send("enter Search");
        Assert.Contains("- Catan | 1995 | 71% | [Add to]", found);
        Assert.Contains("- Catan: Seafarers | 1997", found);

        var cleared = screen.Send("tap Clear");
        Assert.Contains("[Search: ]", cleared);
        Assert.DoesNotContain("- Catan | 1995", cleared);

        var again = screen.Send("tap name: catan");
        Assert.Contains("[Search: catan]", again);
        Assert.Contains("- Catan | 1995", again);
    }

    // The filter popup's choices search the catalogue and show as the filter summary.
    [Fact]
    public void TheFilterPopupSearchesByMechanicAndPlayers()
    {
        using var screen = StartTests.Launch();
        screen.Send("tap Filter");
        screen.Send("tap Mechanics");
        screen.Send("tap Cooperative Game");
        screen.Send("tap Select");
        screen.Send("type Players min 2");
        var found = screen.Send("tap Search");

        Assert.Contains("mechanics: Cooperative Game, min-players: 2", found);
        Assert.Contains("- Gloomhaven | 2017", found);
        Assert.Contains("- Pandemic | 2008", found);
        Assert.DoesNotContain("- Catan", found);
    }

    // Each list tab shows its games; loading more keeps what is listed; the search view then searches again; a saved collection reloads the list.
    [Fact]
    public void PopularBestAndMostPlayedListTheirGamesAndLoadMore()
    {
        using var screen = Search("catan");
        foreach (var (tab, first, second) in new[] { ("Popular", "- Gloomhaven | 2017 | [Add to]", "- Ticket to Ride | 2004"),
                     ("Best", "- Gloomhaven | 2017 | 86%", "- 7 Wonders | 2010 | 77%"), ("Most", "- Ticket to Ride | [Add to]", "- Catan | [Add to]") })
        {
            var list = screen.Send("tap " + tab);
            Assert.Single(Regex.Matches(list, Regex.Escape(first)));
            Assert.Contains(first, list);
            Assert.Contains(second, list);
            var more = screen.Send("tap More");
            Assert.Contains(first, more);
            Assert.Contains(second, more);
        }
        Assert.Contains("- Catan: Seafarers | 1997", screen.Send("tap Search"));

        // A collection saved meanwhile reloads the list in place, without repeating its games.
        screen.Send("tap Best");
        screen.Send("tab More");
        screen.Send("tap Collections");
        screen.Send("tap Add");
        screen.Send("type NAME Games");
        screen.Send("tap Add");
        Assert.Single(Regex.Matches(screen.Send("tab Search"), Regex.Escape("- Gloomhaven | 2017 | 86%")));
    }

    // A catalogue game's details, images, texts, comments, videos, recommendations and links.
    [Fact]
    public void ACatalogueGameShowsItsDetailsPopupsAndLinks()
    {
        using var screen = Search("catan");
        var detail = screen.Send("tap Catan");
        Assert.Contains("== Catan (1995) ==", detail);
        Assert.Contains("Players 3-4", detail);
        Assert.Contains("Mechanics Dice Rolling & Trading", detail);
        // A catalogue game is no favourite yet: the heart shows only for a stored game.
        Assert.DoesNotContain("[ToggleFavorite]", detail);

        screen.Send("tap >");
        Assert.Contains("Box front", screen.Send("tap (row)"));
        screen.Send("back");
        Assert.Contains("Dice Rolling Trading", screen.Send("tap Mechanics"));
        screen.Send("tap Translate");
        Assert.Contains("[open] https://translate.google.com/", screen.Printed);
        screen.Send("back");
        var comments = screen.Send("tap Comments");
        Assert.Contains("- alice | 8 | The trading is what makes it", comments);
        Assert.DoesNotContain("Too much luck", comments);
        screen.Send("back");
        screen.Send("tap Videos");
        screen.Send("tap Catan review");
        Assert.Contains("[browser] https://www.youtube.com/watch?v=yt-catan-2", screen.Printed);
        screen.Send("back");
        screen.Send("tap Also liked");
        Assert.Contains("== Carcassonne (2000) ==", screen.Send("tap Carcassonne"));
        screen.Send("back");

        foreach (var (button, url) in new[] { ("BoardGameGeek", "https://www.boardgamegeek.com/boardgame/13"), ("Forum", "https://www.boardgamegeek.com/boardgame/13/catan/forums/0"),
                     ("Music", "https://melodice.org/playlist/13?"), ("YouTube", "https://www.youtube.com/results?search_query=Catan"),
                     ("Amazon", "https://www.amazon.com/gp/search?"), ("Prices", "https://boardgameprices.com/item/search?search=Catan") })
        {
            screen.Send("tap " + button);
            Assert.Contains("[browser] " + url, screen.Printed);
        }
        // eBay asks for its site once; a cancelled pick opens nothing and asks again.
        screen.Send("tap eBay");
        screen.Send("0");
        Assert.DoesNotContain("[browser]", screen.Printed);
        screen.Send("tap eBay");
        screen.Send("eBay.co.uk (United Kingdom)");
        screen.Send("tap eBay");
        Assert.Contains("[browser] https://www.ebay.co.uk/sch/i.html?_nkw=Catan", screen.Printed);
        Assert.False(screen.Asking);

        // The comments page on with the arrows.
        screen.Send("back");
        screen.Send("type Search gloomhaven");
        screen.Send("enter Search");
        screen.Send("tap Gloomhaven");
        Assert.Contains("- player50 |", screen.Send("tap Comments"));
        var next = screen.Send("tap LoadNextComments");
        Assert.Contains("- player51 |", next);
        Assert.DoesNotContain("- player50 |", next);
        Assert.Contains("- player1 |", screen.Send("tap LoadPreviousComments"));
    }

    // A cancelled collection pick adds nothing; Add stores the game and closes, Add + opens its edit page;
    // an expansion opens its stored base game.
    [Fact]
    public void ACatalogueGameIsAddedAndItsExpansionOpensTheStoredBaseGame()
    {
        using var screen = Search("catan");
        screen.Send("tap Catan");
        screen.Send("tap Add");
        var cancelled = screen.Send("0");
        Assert.Contains("== Catan (1995) ==", cancelled);
        Assert.DoesNotContain("[toast]", screen.Printed);

        screen.Send("tap Add");
        Assert.Contains("== Search & discover ==", screen.Send("Owned"));
        Assert.Contains("[toast] Catan was added to your collection", screen.Printed);

        screen.Send("tap Catan: Seafarers");
        var parent = screen.Send("tap " + Helper.GetTranslationText("ParentGame"));
        Assert.Contains("== Catan (1995) ==", parent);
        Assert.Contains("[Edit]", parent);
        screen.Send("back");
        screen.Send("tap Add +");
        Assert.Contains("== Edit Catan: Seafarers (1997) ==", screen.Send("Wishlist"));
    }

    // "Add to" on a result stores it in the picked collection and gives the row the collection's colour.
    [Fact]
    public void AResultQuickAddedToACollectionTakesItsColour()
    {
        using var screen = Search("catan");
        screen.Send("tap Add to");
        screen.Send("Owned");
        Assert.Contains("[toast] Catan was added to your collection", screen.Printed);

        Color background = null;
        Phone.UiThread.Invoke(() => background = ((BoardGameSearchViewModel)((Shell)Application.Current.Windows[0].Page).CurrentPage.BindingContext)
            .Items.First(x => x.Name == "Catan").Background);
        Assert.Equal(Color.FromArgb("#FFC8E6C9"), background);
    }

    // A typed barcode searches for its game; an unknown one asks for the title, searches it and stores it.
    [Fact]
    public void AScannedBarcodeSearchesItsGameAndAnUnknownOneIsStoredWithTheTitle()
    {
        using var screen = StartTests.Launch();
        screen.Send("tap Barcode");
        Assert.Contains("[Barcode]", screen.Send("tap Close"));
        Assert.False(screen.Asking);
        screen.Send("tap Barcode");
        screen.Send("type Barcode 0029877030712");
        var known = screen.Send("tap Ok");
        Assert.Contains("[Search: catan]", known);
        Assert.Contains("- Catan | 1995", known);

        screen.Send("tap Clear");
        screen.Send("tap Barcode");
        screen.Send("type Barcode 4006381333931");
        screen.Send("tap Ok");
        Assert.True(screen.Asking);
        Assert.Contains("[Search: Azul]", screen.Send("Azul"));
        Assert.Equal("Azul", TestServer.Instance.Data.Barcodes["4006381333931"]);
    }

    // An empty username is refused; a user's collection and plays are imported.
    [Fact]
    public void AUsersCollectionAndPlaysAreImportedByUsername()
    {
        using var screen = StartTests.Launch();
        screen.Send("tap Sync from");
        screen.Send("");
        Assert.DoesNotContain("[loading]", screen.Printed);

        screen.Send("tap Sync from");
        var printed = screen.Send("alice") + screen.Printed;
        for (var end = DateTime.UtcNow.AddSeconds(60); !printed.Contains("[loading done]") && DateTime.UtcNow < end; printed += screen.Printed)
            screen.Send("");
        Assert.Contains("[loading] 7 Wonders", printed);

        screen.Send("tab My games");
        var owned = screen.Send("tap Owned");
        Assert.Contains("Catan", owned);
        Assert.Contains("7 Wonders", owned);
        Assert.DoesNotContain("Gloomhaven", owned);

        // A tagged game keeps its mechanics; the filter takes two and lists the games with both.
        screen.Send("tap OpenFilter");
        screen.Send("tap Mechanics");
        screen.Send("tap Set Collection");
        screen.Send("tap Network and Route Building");
        screen.Send("tap Select");
        var filtered = screen.Send("tap Ok");
        Assert.Contains("- Ticket to Ride", filtered);
        Assert.DoesNotContain("7 Wonders", filtered);
        Assert.Contains("== Play sessions (3) ==", screen.Send("tab Sessions"));
    }

    // The highlighted game of the phone's language opens in the browser, as does BoardGameGeek.
    [Fact]
    public void AHighlightedGameAndBoardGameGeekOpenInTheBrowser()
    {
        using var screen = StartTests.Launch();
        var search = screen.Render();
        Assert.Contains("The campaign everyone talks about", search);
        Assert.DoesNotContain("Der Klassiker", search);

        screen.Send("tap Gloomhaven");
        Assert.Contains("[browser] https://boardgamegeek.com/boardgame/174430/gloomhaven", screen.Printed);
        screen.Send("tap BoardGameGeek");
        Assert.Contains("[browser] https://boardgamegeek.com/", screen.Printed);
    }

    // The 20th launch asks whether the app is liked; a yes and a yes open the store page; other launches ask nothing.
    [Theory]
    [InlineData(19, true)]
    [InlineData(20, false)]
    public void TheTwentiethLaunchAsksForARating(int launchesBefore, bool asked)
    {
        var folder = StartTests.NewDataFolder();
        using (StartTests.Launch(folder))
            AppSettings.LaunchCount = launchesBefore;

        using var screen = StartTests.Launch(folder);
        Assert.Equal(asked, screen.Printed.Contains("Are you enjoying the app?"));
        if (!asked)
            return;
        screen.Send("Yes");
        screen.Send("Yes");
        Assert.Contains("[open] https://play.google.com/store/apps/details?id=com.dradavex.myboardgamecollection", screen.Printed);
        Assert.True(AppSettings.HasRatedOrFeedback);
    }
}
