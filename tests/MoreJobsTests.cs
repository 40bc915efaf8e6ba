/*
 * Drives the app's More tab through a text screen. Send takes a command such as "tab", "tap",
 * "type FIELD value", "back" or a plain answer and returns what was printed; Asking is true while
 * a prompt waits for an answer. Data is seeded by restoring the Shelf JSON through the Settings
 * page, and WaitFor blocks until a printed marker appears. Some tests change process-wide state
 * (the UI culture, App.ConsentGiven, App.HasBoughtPremium, the platform registration) and put it
 * back in finally blocks, because later launches in the same process share it.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Android.StandIn;
using Dradavex.MyBoardGameCollection.Maui;
using Launcher;
using Microsoft.Maui.Storage;
using Plugin.InAppBilling;
using Xunit;

namespace Dradavex.MyBoardGameCollection.Tests;

/// <summary>
/// The jobs of the More tab as a user does them on the phone's screen: collections, tags, people, locations,
/// languages, the settings (language, defaults, expansions, backup and restore, analytics), the links, the
/// consent popup, and premium and ad-free time with a store and an ad network that give nothing.
/// </summary>
[Collection("phone")]
public class MoreJobsTests
{
    /// <summary>
    /// Two collections: the first holds a base game and its expansion, the second is empty, and a
    /// third game has no collection at all.
    /// </summary>
    private const string Shelf = """{"Collections":[{"Id":"c1","Name":"Shelf"},{"Id":"c2","Name":"Box"}],"Boardgames":[""" +
        """{"Id":"g1","Name":"Catan","CollectionId":"c1"},{"Id":"g3","Name":"Catan: Seafarers","ParentGameId":"g1","CollectionId":"c1"},{"Id":"g2","Name":"Azul"}]}""";

    /// <summary>
    /// Writes the text to a new, uniquely named file in a shared temp folder and returns its path
    /// for the file picker; empty text makes the empty file that the failing restore uses.
    /// </summary>
    private static string File(string text)
    {
        var path = Path.Combine(Path.GetTempPath(), "more-jobs-tests", Guid.NewGuid().ToString("N") + ".json");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        System.IO.File.WriteAllText(path, text);
        return path;
    }

    /// <summary>More → Settings → Restore, answering the file picker with the path; gives what was printed.</summary>
    private static string Restore(Screen screen, string path)
    {
        screen.Send("tab More");
        screen.Send("tap Settings");
        screen.Send("tap Restore your data");
        // The restore opens a picker prompt, so the path that follows goes in as its answer and
        // not as a command.
        Assert.True(screen.Asking);
        screen.Send(path);
        // The marker matches both "Restore finished" and "Restore Failed", so callers check which
        // one appeared.
        return StartTests.WaitFor(screen, "[toast] Restore");
    }

    [Fact]
    public void CollectionsCountTheirGamesMoveThemInAndOutAndADeletedOneLeavesItsGamesWithout()
    {
        using var screen = StartTests.Launch();
        Restore(screen, File(Shelf));
        screen.Send("back");
        // The count covers the base game and its expansion.
        Assert.Contains("- Shelf (2)", screen.Send("tap Collections"));

        // A new collection without a name is refused; the form stays with what was typed.
        screen.Send("tap Add");
        screen.Send("type DESCRIPTION mine");
        // A refused save keeps the form and the description typed into it.
        Assert.Contains("[DESCRIPTION: mine]", screen.Send("tap Add"));
        Assert.Contains("[toast] Name is required", screen.Printed);
        screen.Send("type NAME Games");
        screen.Send("type COLOR ON THE SEARCH PAGE #FF0000");
        // A list entry shows the name and the description.
        Assert.Contains("- Games | mine", screen.Send("tap Add"));
        Assert.Contains("[COLOR ON THE SEARCH PAGE: #FF0000]", screen.Send("tap Games"));
        screen.Send("back");

        // One pick moves a game out and another in; the one it had stays.
        screen.Send("tap Shelf");
        // In the picker "*" marks games in this collection and "(?)" marks a game without one.
        var games = screen.Send("tap 2 board games");
        Assert.Contains("- * [Glyph] | Catan (Shelf)", games);
        Assert.Contains("- [Glyph] | Azul (?)", games);
        // Each tap toggles one game: the expansion is deselected and the game without a collection
        // is selected.
        screen.Send("tap Seafarers");
        screen.Send("tap Azul");
        // One game moved out and one moved in, so the count stays at 2.
        Assert.Contains("2 board games", screen.Send("tap Select"));
        games = screen.Send("tap 2 board games");
        Assert.Contains("- * [Glyph] | Azul (Shelf)", games);
        Assert.Contains("- * [Glyph] | Catan (Shelf)", games);
        // The expansion that was moved out now has no collection.
        Assert.Contains("- [Glyph] | Catan: Seafarers (?)", games);
        screen.Send("tap Close");

        screen.Send("tap DELETE");
        // Confirming removes the collection from the list.
        Assert.DoesNotContain("Shelf", screen.Send("tap Yes"));
        screen.Send("tap Box");
        // The game it held is shown without a collection in the other collection's picker.
        Assert.Contains("- [Glyph] | Azul (?)", screen.Send("tap 0 board games"));
    }

    [Theory]
    [InlineData("Tags", "Heavy")]
    [InlineData("People", "Anna")]
    [InlineData("Locations", "Home")]
    [InlineData("Languages", "Dutch")]
    public void AListAddsRenamesAndDeletesAndRefusesAnEmptyName(string list, string name)
    {
        // The same job runs for each of the four lists: add, refuse a blank name, rename, rename
        // by case alone, delete.
        using var screen = StartTests.Launch();
        screen.Send("tab More");
        screen.Send($"tap {list}");
        screen.Send("tap Add");
        screen.Send($"type NAME {name}");
        Assert.Contains($"- {name}", screen.Send("tap Add"));

        screen.Send($"tap {name}");
        // "type NAME" with nothing after it clears the field.
        screen.Send("type NAME");
        screen.Send("back");
        Assert.Contains("[toast] Name is required", screen.Printed);
        // The refused rename left the original name in the list.
        screen.Send($"tap {name}");
        screen.Send($"type NAME {name} 2");
        Assert.Contains($"- {name} 2", screen.Send("back"));
        screen.Send($"tap {name} 2");
        // A rename that changes only the case is still saved.
        screen.Send($"type NAME {name.ToUpperInvariant()} 2");
        Assert.Contains($"- {name.ToUpperInvariant()} 2", screen.Send("back"));

        Assert.Contains($"== Edit {name.ToUpperInvariant()} 2 ==", screen.Send($"tap {name.ToUpperInvariant()} 2"));
        screen.Send("tap DELETE");
        // After confirming, the renamed entry is gone from the list.
        Assert.DoesNotContain(name.ToUpperInvariant(), screen.Send("tap Yes"));
    }

    [Fact]
    public void ATagKeepsItsColoursAndAPersonWithAUsernameOpensTheProfile()
    {
        using var screen = StartTests.Launch();
        screen.Send("tab More");
        screen.Send("tap Tags");
        screen.Send("tap Add");
        screen.Send("type NAME Heavy");
        screen.Send("type TEXT COLOR #FFFF00");
        screen.Send("type BACKGROUND #0000FF");
        screen.Send("tap Add");
        var tag = screen.Send("tap Heavy");
        Assert.Contains("[TEXT COLOR IN THE GAME LIST: #FFFF00]", tag);
        Assert.Contains("[BACKGROUND IN THE GAME LIST: #0000FF]", tag);

        screen.Send("back");
        screen.Send("back");
        screen.Send("tap People");
        screen.Send("tap Add");
        // With only a name, the person page offers no username link.
        Assert.DoesNotContain("[OpenUsernameOnWeb]", screen.Send("type NAME Anna"));
        screen.Send("type APP USERNAME anna42");
        screen.Send("tap Add");
        screen.Send("tap Anna");
        screen.Send("tap OpenUsernameOnWeb");
        // The profile link is built from the username and opened in the browser.
        Assert.Contains("[browser] https://www.collection-site.example/p/anna42", screen.Printed);
    }

    [Fact]
    public void ChoosingTheAppLanguageRebuildsTheShellInIt()
    {
        using var screen = StartTests.Launch();
        CultureInfo language = null;
        // CurrentUICulture is per thread, so it is read on the UI thread where the app runs.
        Phone.UiThread.Invoke(() => language = CultureInfo.CurrentUICulture);
        try
        {
            screen.Send("tab More");
            screen.Send("tap Settings");
            screen.Send("tap Language of the app");
            // The answer picks the language, and the shell is rebuilt with German tab titles, the
            // current tab in brackets.
            var shell = screen.Send("Deutsch");

            Assert.Contains("tabs: [Suche] | Meine Spiele | Partien | Werkzeuge | Mehr", shell);
            screen.Send("tab Mehr");
            Assert.Contains("Sprache der App", screen.Send("tap Einstellungen"));
        }
        finally
        {
            // The language is the UI thread's, which the next start in this process shares.
            Phone.UiThread.Invoke(() => CultureInfo.CurrentUICulture = language);
        }
    }

    [Fact]
    public void SettingsAreStoredOnLeavingAndTheExpansionCountChangesMyGames()
    {
        using var screen = StartTests.Launch();
        Restore(screen, File(Shelf));
        screen.Send("tab My games");
        // Before any setting changes, the collection's count includes the expansion.
        Assert.Contains("== Shelf (2) ==", screen.Send("tap Shelf"));

        // A fresh install has the currency of the phone's language; the translation languages are language codes.
        Assert.Contains("Currency used for new purchase prices\n  EUR", screen.Send("tab More").ReplaceLineEndings("\n"));
        // Each setting opens a prompt, and its answer is sent straight after.
        foreach (var (setting, answer) in new[] { ("Currency used", "USD"), ("Translation language", "JA"), ("Ignore expansions", "Yes"),
                     ("Indent expansions", "Yes"), ("Send analytics", "No"), ("Send crash reports", "No") })
        {
            screen.Send($"tap {setting}");
            Assert.True(screen.Asking);
            screen.Send(answer);
        }
        // Nothing is stored while the settings page is still open.
        Assert.Null(AppSettings.DefaultCurrency);
        // Leaving the page stores every answer at once.
        screen.Send("back");

        Assert.Equal("USD", AppSettings.DefaultCurrency);
        Assert.Equal("JA", AppSettings.DefaultTranslationLanguage);
        Assert.True(AppSettings.IndentExpansions);
        // The keys AnalyticsHelper reads.
        Assert.False(Preferences.Get("send-analytics", true));
        Assert.False(Preferences.Get("send-crashlytics", true));
        // With expansions ignored, the count leaves out the expansion: 2 becomes 1.
        Assert.Contains("== Shelf (1) ==", screen.Send("tab My games"));
    }

    [Fact]
    public void ABackupIsSharedAndRestoredAndAnEmptyFileFails()
    {
        using var screen = StartTests.Launch();
        screen.Send("tab More");
        screen.Send("tap Collections");
        screen.Send("tap Add");
        screen.Send("type NAME Games");
        screen.Send("tap Add");
        screen.Send("back");
        screen.Send("tap Settings");
        // The backup first asks for a file name.
        screen.Send("tap Save all your data");
        Assert.True(screen.Asking);
        screen.Send("mine");
        // The backup's path is the text after "[share] Backup: " in the printed share line.
        var backup = Regex.Match(StartTests.WaitFor(screen, "[share]"), @"\[share\] Backup: (\S+)").Groups[1].Value;
        // The typed name gets the backup extension appended.
        Assert.EndsWith("mine.cmbgc", backup);

        screen.Send("back");
        screen.Send("tap Collections");
        screen.Send("tap Games");
        screen.Send("tap DELETE");
        Assert.DoesNotContain("Games", screen.Send("tap Yes"));
        screen.Send("back");

        // Restoring the shared file brings back the deleted collection, which holds no games.
        Assert.Contains("[toast] Restore finished", Restore(screen, backup));
        screen.Send("back");
        Assert.Contains("- Games (0)", screen.Send("tap Collections"));
        screen.Send("back");
        // An empty file gives a failed restore.
        Assert.Contains("[toast] Restore Failed", Restore(screen, File("")));
    }

    [Fact]
    public void TheLinksOpenInTheBrowserMailAndShare()
    {
        using var screen = StartTests.Launch();
        screen.Send("tab More");
        // Each tap is expected to print what it opened; "Settings" is paired with an empty string,
        // so it is tapped but not checked.
        foreach (var (tap, opened) in new[]
                 {
                     ("OpenReddit", "[browser] https://www.reddit.com/r/gamecollectionapp"),
                     ("OpenFacebook", "[browser] https://www.facebook.com/gamecollectionapp"),
                     ("OpenEmail", "[email] to support@gamecollection-app.example"),
                     ("OpenWebsite", "[browser] https://www.gamecollection-site.example/"),
                     ("Share", "[share] Share the app"),
                     ("Settings", ""),
                     ("Where did cloud sync go?", "[browser] https://www.appmaker.example/2024/12/11/why-was-cloud-synchronization"),
                     ("Texts from the internet", "[browser] https://translate.appmaker.example/"),
                     ("My Collections", "[browser] https://www.reddit.com/r/appmaker_mycollections/"),
                     ("My Game Collection", "[browser] http://play.google.com/store/apps/details?id=com.appmaker.mygamecollection"),
                     ("Privacy Policy", "[browser] https://www.appmaker.example/my-board-game-collection_privacy-policy/"),
                 })
        {
            screen.Send($"tap {tap}");
            Assert.Contains(opened, screen.Printed);
        }
    }

    [Fact]
    public void TheConsentPopupComesBackUntilItIsAccepted()
    {
        // A fresh process reads the consent from the (new) data folder.
        App.ConsentGiven = false;
        // A new data folder means no stored consent, so the popup shows at start.
        using var screen = Screen.Launch<MainApplication, MainActivity>(StartTests.NewDataFolder());

        Assert.Contains("-- popup ConsentPopupPage --", screen.Render());
        screen.Send("tap More info");
        Assert.Contains("[browser] https://www.app.example/eula/", screen.Printed);
        // Going back hides the popup, but it returns on the next tab change.
        Assert.DoesNotContain("-- popup", screen.Send("back"));
        Assert.Contains("-- popup ConsentPopupPage --", screen.Send("tab More"));
        // Only accepting closes it for good, and the consent is then stored in the preferences.
        Assert.DoesNotContain("-- popup", screen.Send("tap Yes"));
        Assert.DoesNotContain("-- popup", screen.Send("tab Tools"));
        Assert.True(Preferences.Get("consent-given", false));
    }

    [Fact]
    public void PremiumIsNeitherBoughtNorRestoredWithoutAPurchaseAndNoRewardVideoIsAvailable()
    {
        using var screen = StartTests.Launch();
        screen.Send("tab More");
        screen.Send("tap Get ad-free time");
        // The ad network gives no reward video.
        Assert.Contains("No rewards are available", screen.Printed);

        Assert.Contains("-- popup PurchasePopupPage --", screen.Send("tap Purchase"));
        // With no purchase from the store, the upgrade closes the popup and reports that nothing
        // was bought.
        Assert.DoesNotContain("-- popup", screen.Send("tap UPGRADE TO PREMIUM"));
        Assert.Contains("[toast] Not purchased.", screen.Printed);
        screen.Send("tap Purchase");
        screen.Send("tap Tap here to restore purchases");
        // Restoring purchases finds none.
        Assert.Contains("[toast] No purchases found.", screen.Printed);
        screen.Send("tap Purchase");
        screen.Send("tap Get ad-free time");
        Assert.Contains("No rewards are available", screen.Printed);
        screen.Send("tap Close");

        // What a purchase unlocks: the cart and the ad-free offer go.
        try
        {
            // The test purchase lasts until the end of this using block.
            using var premium = Store.AddTestPurchase("dradavex.myboardgamecollection.premium");
            screen.Send("tap Purchase");
            var bought = screen.Send("tap UPGRADE TO PREMIUM");
            Assert.Contains("[toast] Thank you! Premium is now active.", screen.Printed);
            // After the purchase, the page no longer offers the purchase or the ad-free time.
            Assert.DoesNotContain("[Purchase]", bought);
            Assert.DoesNotContain("[Get ad-free time]", bought);
        }
        finally
        {
            // The flag is static, so it is reset for later launches in the same process.
            App.HasBoughtPremium = false;
        }
    }
}
