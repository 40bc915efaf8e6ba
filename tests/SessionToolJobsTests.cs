/*
 * Drives the Sessions and Tools tabs through the launcher's text screen, one command per Send, and
 * checks the rendered text that comes back. Plays are logged, filtered, edited, deleted and
 * counted in the statistics; dice rolls build a history; trackers keep their values across two
 * launches on the same data folder. Where the app acts on a timer, After sleeps before an empty
 * Send so the rendered screen shows the outcome.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Dradavex.MyBoardGameCollection.Tests;

/// <summary>
/// The jobs of the Sessions and Tools tabs, driven on the phone's screen as a user does.
/// </summary>
[Collection("phone")]
public class SessionToolJobsTests
{
    // After typing in a filter or a burst of tracker presses, the app waits on its own timers before it acts.
    private static string After(Launcher.Screen screen, int milliseconds)
    {
        // The sleep must outlast the app's timer, or the screen returned still shows the state
        // before it fired.
        Thread.Sleep(milliseconds);
        return screen.Send("");
    }

    [Fact]
    public void APlayIsLoggedWithItsPlayersListedByDayFilteredAndCountedInTheStatistics()
    {
        using var screen = StartTests.Launch();
        screen.Send("tab Sessions");
        screen.Send("tap STATISTICS");
        // With no plays stored, the statistics page is not opened and an alert is printed instead.
        Assert.Contains("[alert] No results", screen.Printed);

        var edit = screen.Send("tap Add");
        var start = DateTime.Now.AddMinutes(-20);
        // The default start is twenty minutes ago, rounded down to the half hour: at 14:47 the
        // start is 14:27, shown as "14:00"; at 14:55 it is 14:35, shown as "14:30".
        Assert.Contains($"[TimePicker: {start.Hour:00}:{start.Minute / 30 * 30:00}]", edit);
        Assert.Contains("[NUMBER OF PLAYS: 1]", edit);
        Assert.Contains("[PLAYTIME (MIN): 30]", edit);
        Assert.Contains("[x] FINISHED", edit);
        screen.Send("type LOCATION Home");
        // Saving without a game is refused with a message, and the screen is not the play list.
        Assert.Contains("== Sessions ==", screen.Send("tap Add"));
        Assert.Contains("Game is required", screen.Printed);

        screen.Send("type GAME Catan");
        screen.Send("tap Add player");
        screen.Send("type PLAYER Ann");
        screen.Send("type COLOR Red");
        screen.Send("type SCORE 42");
        screen.Send("tap WON");
        // A second, blank player row is added here so the check below can show it is not stored.
        screen.Send("tap Add player");
        var list = screen.Send("tap Add");
        Assert.Contains("== Play sessions (1) ==", list);
        // The list groups plays by day under the long date of the phone's culture.
        Assert.Contains($"- {DateTime.Now.ToLongDateString()} |", list);
        Assert.Contains("- Catan |", list);
        Assert.Contains("| 30 min | Ann | Home", list);
        screen.Send("tap Add");
        screen.Send("type GAME Azul");
        Assert.Contains("== Play sessions (2) ==", screen.Send("tap Add"));

        screen.Send("type Filter cat home");
        // "cat home" matches Catan played at Home but not Azul, which has no location; the
        // one-second wait lets the filter's delay pass.
        list = After(screen, 1000);
        Assert.Contains("- Catan |", list);
        Assert.DoesNotContain("Azul", list);

        var stats = screen.Send("tap STATISTICS");
        Assert.Contains("played <strong style=\"color:white\">2</strong> different games in <strong style=\"color:white\">2</strong> plays", stats);
        // Both plays keep the default 30 minutes: 30 + 30 = 60, shown as 1 hour and 0 minutes.
        Assert.Contains("<strong style=\"color:white\">1</strong> hours and <strong style=\"color:white\">0</strong> minutes", stats);
        // Only the Catan play has a location and a player, so Home and Ann are each counted once;
        // line endings are normalized before the match.
        Assert.Contains("Popular locations\n  Home (1)\n  Popular players\n  Ann (1)", stats.ReplaceLineEndings("\n"));
        screen.Send("back");

        // The player row with a name was stored with its colour, score and win; the blank row was not.
        var played = screen.Send("tap Catan");
        Assert.Single(Regex.Matches(played, @"\[PLAYER: "));
        Assert.Contains("[PLAYER: Ann]", played);
        Assert.Contains("[COLOR: Red]", played);
        Assert.Contains("[SCORE: 42]", played);
        Assert.Contains("[x] WON", played);
        screen.Send("back");
        screen.Send("tab More");
        // Names typed into a play also become entries on the People and Locations pages.
        Assert.Contains("- Ann", screen.Send("tap People"));
        screen.Send("back");
        Assert.Contains("- Home", screen.Send("tap Locations"));
    }

    [Fact]
    public void APlayIsCorrectedOnLeavingAndDeleted()
    {
        using var screen = StartTests.Launch();
        screen.Send("tab Sessions");
        screen.Send("tap Add");
        screen.Send("type GAME Catan");
        screen.Send("type LOCATION Home");
        screen.Send("tap Add player");
        screen.Send("type PLAYER Ann");
        screen.Send("tap Add");
        screen.Send("tap Add");
        screen.Send("type GAME Azul");
        screen.Send("tap Add");

        // Typed over the picked location and player, the new names are taken.
        Assert.Contains("== Edit Catan ==", screen.Send("tap Catan"));
        screen.Send("type PLAYTIME 45");
        screen.Send("type LOCATION Office");
        screen.Send("type PLAYER Bob");
        // Leaving the edit page with back saves the changes, and the list row shows the new time,
        // player and location.
        Assert.Contains("| 45 min | Bob | Office", screen.Send("back"));
        Assert.Contains("[PLAYTIME (MIN): 45]", screen.Send("tap Catan"));

        Assert.Contains("Do you really want to delete Catan?", screen.Send("tap DELETE"));
        var list = screen.Send("tap Yes");
        // The count drops from 2 to 1 once the confirmation is accepted.
        Assert.Contains("== Play sessions (1) ==", list);
        Assert.DoesNotContain("Catan", list);
    }

    [Fact]
    public void TheCoinAndEachDieShowTheirValueAndAddItToTheHistory()
    {
        using var screen = StartTests.Launch();
        screen.Send("tab Tools");
        screen.Send("tap Dice");

        var coin = screen.Send("tap Coin flip");
        Assert.Contains("-- popup DiceValuePopupPage --\n  [HeadsLabel]\n  [TailsLabel]", coin.ReplaceLineEndings("\n"));
        // The coin's entry, "1 (1d2)" or "2 (1d2)", is taken as the start of the history that the
        // dice extend.
        var history = Regex.Match(coin, @"\n  ([12] \(1d2\))\r?\n").Groups[1].Value;
        Assert.NotEmpty(history);
        foreach (var eyes in new[] { 4, 6, 8, 10, 12, 20 })
        {
            screen.Send("back");
            var rolled = screen.Send($"tap d{eyes}").ReplaceLineEndings("\n");
            var value = int.Parse(Regex.Match(rolled, @"-- popup DiceValuePopupPage --\n  (\d+)\n").Groups[1].Value);
            Assert.InRange(value, 1, eyes);
            // Each roll goes at the front of the history: a 3 on the d4 after a coin flip of 2
            // gives "3 (1d4), 2 (1d2)".
            history = $"{value} (1d{eyes}), {history}";
            Assert.Contains($"\n  {history}\n", rolled);
        }
    }

    [Fact]
    public void TrackersAreNamedChangedKeptAndRemovedAndAThirdIsPremium()
    {
        // Both launches share this folder, so the second one sees what the first stored.
        var data = StartTests.NewDataFolder();
        using (var screen = StartTests.Launch(data))
        {
            screen.Send("tab Tools");
            screen.Send("tap Health");
            screen.Send("type Player / Resource Ann");
            screen.Send("tap +5");
            screen.Send("tap +1");
            // A tracker starts at 50: 50 + 5 + 1 - 10 = 46.
            Assert.Contains("\n  46\n", screen.Send("tap -10").ReplaceLineEndings("\n"));
            // After the burst's timer fires, the three presses become one entry of -4, listed
            // before the starting +50.
            Assert.Contains("\n  46\n  [Glyph]\n  -4, +50\n", After(screen, 3000).ReplaceLineEndings("\n"));
            screen.Send("tap 46");
            // Text that is not a number leaves the value and its history unchanged.
            Assert.Contains("\n  46\n  [Glyph]\n  -4, +50\n", screen.Send("abc").ReplaceLineEndings("\n"));
            screen.Send("tap 46");
            // Typing a value replaces the history with one entry for the change from zero.
            Assert.Contains("\n  12\n  [Glyph]\n  +12\n", screen.Send("12").ReplaceLineEndings("\n"));
            // From zero, the first burst of presses is one entry.
            screen.Send("tap 12");
            screen.Send("0");
            screen.Send("tap +1");
            Assert.Contains("\n  1\n  [Glyph]\n  +1\n", After(screen, 3000).ReplaceLineEndings("\n"));
            screen.Send("tap 1");
            // The value set last, 12, is the one the second launch must show.
            screen.Send("12");

            screen.Send("tap Add");
            // The first Add makes a second tracker; asking for a third opens the purchase popup
            // instead.
            Assert.Contains("-- popup PurchasePopupPage --", screen.Send("tap Add"));
            screen.Send("back");
            screen.Send("back");
        }

        using (var screen = StartTests.Launch(data))
        {
            screen.Send("tab Tools");
            var kept = screen.Send("tap Health").ReplaceLineEndings("\n");
            Assert.Contains("[Player / Resource: Ann]", kept);
            Assert.Contains("\n  12\n", kept);
            // Two trackers were stored: Ann's and the one added before the refused third.
            Assert.Equal(2, Regex.Matches(kept, @"\[Player / Resource: ").Count);

            // The first tracker's remove (its top corner) takes it away; the other stays.
            var left = screen.Send("tap Glyph");
            Assert.Single(Regex.Matches(left, @"\[Player / Resource: "));
            Assert.DoesNotContain("Ann", left);
        }
    }
}
