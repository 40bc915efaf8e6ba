using Dradavex.MyBoardGameCollection.Maui;
using Launcher;
using Xunit;

namespace Dradavex.MyBoardGameCollection.Tests;

/// <summary>
/// The start as on the phone (MainApplication, then MainActivity, on a fresh data folder) and moving through
/// the app as a user does: the shell's tabs, a page pushed by its route, a popup over it and its answer.
/// </summary>
[Collection("phone")]
public class StartTests
{
    internal static Screen Launch(string dataFolder = null)
    {
        _ = TestServer.Instance;
        var screen = Screen.Launch<MainApplication, MainActivity>(dataFolder ?? NewDataFolder());
        // The consent popup opens until it is accepted once in the process.
        if (screen.Render().Contains("-- popup ConsentPopupPage --"))
            screen.Send("tap Yes");
        return screen;
    }

    /// <summary>A data folder of its own, for a start on a fresh phone (or a later start on the same one).</summary>
    internal static string NewDataFolder() => Path.Combine(Path.GetTempPath(), "start-tests", Guid.NewGuid().ToString("N"));

    /// <summary>Work the app does off the UI thread ends later than the screen's wait: this waits for its print.</summary>
    internal static string WaitFor(Screen screen, string text)
    {
        for (var i = 0; i < 200 && !screen.Printed.Contains(text); i++)
            Thread.Sleep(50);
        return screen.Printed;
    }

    [Fact]
    public void TheShellStartsOnTheSearchTabAndEveryTabOpensItsPage()
    {
        using var screen = Launch();

        var search = screen.Render();
        Assert.Contains("tabs: [Search] | My games | Sessions | Tools | More", search);
        Assert.Contains("[Popular games]", search);
        Assert.Contains("== Play sessions (0) ==", screen.Send("tab Sessions"));
        Assert.Contains("- Dice | Roll dice or flip a coin", screen.Send("tab Tools"));
        Assert.Contains("- [Glyph] | Collections | Manage your collections", screen.Send("tab More"));
        Assert.Contains("tabs: Search | [My games] | Sessions | Tools | More", screen.Send("tab My games"));
    }

    [Fact]
    public void APageOpenedByItsRouteGetsTheAnswerOfItsPopupAndGoesBack()
    {
        using var screen = Launch();
        screen.Send("tab More");
        Assert.Contains("- Wishlist (0)", screen.Send("tap Collections"));

        var edit = screen.Send("tap Wishlist");
        Assert.Contains("== Edit Wishlist ==", edit);
        Assert.Contains("-- popup ConfirmPopupPage --", screen.Send("tap Delete"));
        var list = screen.Send("tap Yes");

        Assert.Contains("== Collections ==", list);
        Assert.DoesNotContain("Wishlist (0)", list);
        Assert.DoesNotContain("-- popup", list);
    }
}
