/*
 * Checks the rules of the app's shared helpers and models without the screen: filter summaries and
 * equality, the dice bag's draw limits, search history items and their cap, string joining and
 * storage, file names and slugs, collection syncing, title de-duplication, currencies, the
 * response cache, translations and event delivery. BaseRulesTests keeps no shared state.
 * BaseSettingsTests points Preferences at a new temp folder for each test instance and runs in the
 * "phone" collection, so it never runs alongside the other classes there. Tests that change the
 * static translation culture put the old culture back in a finally block, because that culture is
 * shared by the whole run.
 */
using System.Globalization;
using Dradavex.MyBoardGameCollection;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.Models.Base;
using Dradavex.MyBoardGameCollection.Models.System;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Objects;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGamesSearch;
using Dradavex.MyBoardGameCollection.ViewModels.CollectionList;
using Android.StandIn;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;
using Xunit;
using UiLanguage = Dradavex.MyBoardGameCollection.Objects.Language;

namespace MyBoardGameCollection.Tests;

/// <summary>
/// Rules held by the base files: the list filter, the dice bag, search history entries, the text
/// helpers, translations and events.
/// </summary>
public class BaseRulesTests
{
    /// <summary>
    /// Each tag's Name is "tag " plus its id, so a summary can be checked against text such as "tag
    /// 1 &amp; tag 2".
    /// </summary>
    private static Tag[] Tags(params string[] ids) => ids.Select(id => new Tag { Id = id, Name = "tag " + id }).ToArray();

    [Fact]
    public void FilterSummaryListsOnlyAdvancedFiltersInOrder()
    {
        // Name and collection make HasFilter true but count neither toward HasAdvancedFilter nor
        // toward the summary, so with only these set ToString gives null.
        var filter = new BoardGameFilter { Name = "catan", Collection = new CollectionForList { Id = "c1", Name = "Owned" } };
        Assert.Null(filter.ToString());
        Assert.True(filter.HasFilter);
        Assert.False(filter.HasAdvancedFilter);

        filter.NumberOfPlayers = "3";
        filter.UseNumberOfPlayersExact = true;
        filter.PlaytimeInMinutes = "60";
        filter.AgeRating = "10";
        filter.IsCoop = false;
        filter.HideExpansions = true;
        filter.Tags = Tags("1", "2");
        // The expected text fixes the order of the parts: players (with "(=)" when exact),
        // playtime, age as "10+", the co-op choice, hiding expansions, then the tags joined by
        // Helper.Join.
        Assert.Equal($"3 (=) {AppResources.Player_s}, 60 {AppResources.Minutes}, 10+, {AppResources.OnlyNonCoop}, {AppResources.HideExpansions}, {AppResources.Tag} tag 1 & tag 2", filter.ToString());

        filter.UseNumberOfPlayersExact = false;
        Assert.StartsWith($"3 {AppResources.Player_s}, ", filter.ToString());

        // Clear resets only the advanced filters; name and collection stay, as the next two checks
        // show.
        filter.Clear();
        Assert.Null(filter.ToString());
        Assert.Equal("catan", filter.Name);
        Assert.Equal("c1", filter.Collection.Id);
    }

    [Theory]
    [InlineData("2", "4", "2 < {0} < 4")]
    [InlineData("3", "3", "3 < {0}")]
    [InlineData(null, "4", "{0} < 4")]
    [InlineData("x", null, "")]
    public void FilterSummaryShowsWeightBoundsThatAreWholeNumbers(string min, string max, string expected)
    {
        // Worked cases: 2 and 4 put both bounds around the difficulty label; equal bounds 3 and 3
        // keep only the lower one; a missing min keeps only the upper one; a min that isn't a
        // number with no max gives an empty string, not the null of an unfiltered summary.
        var filter = new BoardGameFilter { MinWeightAsString = min, MaxWeightAsString = max };
        Assert.Equal(string.Format(expected, AppResources.Difficulty), filter.ToString());
    }

    [Fact]
    public void FilterComparisonDecidesWhetherTheFilterChanged()
    {
        var filter = new BoardGameFilter { Name = "a", Collection = new CollectionForList { Id = "c1" }, Tags = Tags("1", "2"), IsFavorite = true };
        // A clone compares equal, and null never does.
        Assert.True(filter.IsEqual(filter.Clone()));
        Assert.False(filter.IsEqual(null));

        var other = filter.Clone();
        // Tags are compared in order, so the same ids swapped make a different filter.
        other.Tags = Tags("2", "1");
        Assert.False(filter.IsEqual(other));

        other = filter.Clone();
        // The collection counts by its Id.
        other.Collection = new CollectionForList { Id = "c2" };
        Assert.False(filter.IsEqual(other));

        other = filter.Clone();
        other.IsFavorite = false;
        Assert.False(filter.IsEqual(other));

        // No tags and an empty tag list are the same filter.
        Assert.True(new BoardGameFilter { Mechanics = [] }.IsEqual(new BoardGameFilter()));
    }

    [Fact]
    public void DiceBagDrawsEachValueAtMostThreeTimesPerFilling()
    {
        // Draws are random, so twenty fresh bags lower the chance that one lucky run passes.
        for (var i = 0; i < 20; i++)
        {
            var bag = new DiceValueBag(numberMin: 1, numberOfEyes: 6);
            // 18 values in the bag; it refills once 2 are left, so the first 16 draws come from one filling.
            var draws = Enumerable.Range(0, 16).Select(_ => bag.Get()).ToList();
            Assert.All(draws.GroupBy(x => x), g => Assert.InRange(g.Count(), 1, 3));
            // With at most three of each value, 16 draws need all six values: five values at three
            // each make only 15.
            Assert.Equal(6, draws.Distinct().Count());
            // After refills, draws still stay within numberMin 1 and numberOfEyes 6.
            Assert.All(Enumerable.Range(0, 50).Select(_ => bag.Get()), x => Assert.InRange(x, 1, 6));
        }
    }

    [Fact]
    public void HistoryItemTextNamesSetFiltersAndLoadsBackAsFirstPage()
    {
        var options = new SearchOptions { Query = "catan", MinPlayersAsString = "3", Mechanics = [new Mechanic { CloudId = 7, Name = "Dice" }], Page = 4 };
        var item = HistoryItem.ConvertFrom(options);
        // Renaming the mechanic after the conversion leaves the item's text unchanged.
        options.Mechanics[0].Name = "changed";
        // Set filters appear as "key: value" in a fixed order (name, mechanics, min-players here),
        // not in the order they were set.
        Assert.Equal("name: catan, mechanics: Dice, min-players: 3", item.Text);
        Assert.Equal("", HistoryItem.ConvertFrom(new SearchOptions()).Text);

        var loaded = new SearchOptions { Page = 5 };
        item.LoadInto(loaded);
        // LoadInto starts at page 1, whatever the saved page (4) or the target's page (5) was.
        Assert.Equal(1, loaded.Page);
        Assert.Equal("catan", loaded.Query);
        Assert.Equal(7, loaded.Mechanics.Single().CloudId);
        // Categories that were never set come back as an empty list, not null.
        Assert.Empty(loaded.Categories);
    }

    [Theory]
    [InlineData(new[] { "a", "b", "c" }, "a, b & c")]
    [InlineData(new[] { "a", "b" }, "a & b")]
    [InlineData(new[] { "a" }, "a")]
    [InlineData(new string[0], null)]
    public void JoinForReadingPutsAmpersandBeforeTheLast(string[] items, string expected)
    {
        // An empty list gives null, not an empty string.
        Assert.Equal(expected, Helper.Join(items));
    }

    [Fact]
    public void StoredStringListsDropEmptyEntries()
    {
        // Empty entries are dropped on the way through, an empty list is stored as null, and a
        // null string reads back as an empty list.
        Assert.Equal(["a", "b"], Helper.ConvertToString(["a", "", "b"]).ConvertFromString());
        Assert.Null(Helper.ConvertToString([]));
        Assert.Empty(((string)null).ConvertFromString());
    }

    [Theory]
    [InlineData("Top/Bottom Game.", "top_bottom-game_")]
    [InlineData("My Games", "my-games")]
    public void FileNamesLoseInvalidCharactersAndSpaces(string name, string expected)
    {
        // "/" and "." become "_", spaces become "-", and letters are lowercased: "Top/Bottom
        // Game." gives "top_bottom-game_".
        Assert.Equal(expected, name.CleanForFilename());
    }

    [Fact]
    public void SyncCollectionsMakesTargetHoldTheSourceIds()
    {
        var kept = new Tag { Id = "b" };
        var target = new List<Tag> { new() { Id = "a" }, kept };
        Helper.SyncCollections(new List<Tag> { new() { Id = "b" }, new() { Id = "c" } }, target);
        // Ids are matched: "a", absent from the source, is removed, "c" is added, and "b" stays in
        // the first place.
        Assert.Equal(["b", "c"], target.Select(x => x.Id));
        // The existing "b" object is kept, not replaced by the source's copy.
        Assert.Same(kept, target[0]);
    }

    [Fact]
    public void UnknownUiLanguageFallsBackToEnglish()
    {
        Assert.Equal("en", UiLanguage.GetLanguageByTwoLetterCode("xx").TwoLetterCode);
        // The lookup ignores case, so "DE" finds "de"; an unknown code such as "xx" gives English.
        Assert.Equal("de", UiLanguage.GetLanguageByTwoLetterCode("DE").TwoLetterCode);
    }

    [Fact]
    public void DuplicateGameTitlesGetTheirCollectionName()
    {
        var games = new List<BoardGame>
        {
            new() { Name = "Catan", CollectionId = "1" },
            new() { Name = "Catan", CollectionId = "2" },
            new() { Name = "Catan", Edition = "Deluxe", CollectionId = "1" },
        };
        games.UniquifyTitles([new() { Id = "1", Name = "Owned" }, new() { Id = "2", Name = "Wishlist" }]);
        // The two plain "Catan" titles get their collection names in parentheses. The edition game
        // is titled "name - edition" and gets no collection name.
        Assert.Equal(["Catan (Owned)", "Catan (Wishlist)", "Catan - Deluxe"], games.Select(x => x.Name));
    }

    [Fact]
    public void EuroAndDollarLeadTheCurrencies()
    {
        Assert.Equal(["EUR", "USD"], CurrencyHelper.Instance.GetCurrencies().Take(2));
        // A two-letter language code maps to a currency code.
        Assert.Equal("JPY", CurrencyHelper.Instance.GetCurrencyForLanguageTwoLetterCode("ja"));
    }

    [Fact]
    public void CacheKeepsOnlyNonBlankResponses()
    {
        // Add hands back the response it was given even when that is only whitespace, but does not
        // store it.
        Assert.Equal(" ", Cache.Add("test://blank", " "));
        Assert.False(Cache.Get("test://blank", out _));
        Cache.Add("test://x", "one");
        // A second Add under the same key replaces the first value.
        Cache.Add("test://x", "two");
        Assert.True(Cache.Get("test://x", out var value));
        Assert.Equal("two", value);
    }

    [Fact]
    public void SlugIsLowercaseWordsJoinedByHyphens()
    {
        Assert.Equal("ticket-to-ride-europe", "Ticket to Ride: Europe!".GenerateSlug());
    }

    /// <summary>
    /// A plain object serves as the subscriber, so Unregister can find its handlers by it.
    /// </summary>
    private class Listener
    {
        public string Received;
    }

    [Fact]
    public void PublishedEventReachesSubscribersOfItsOwnType()
    {
        var listener = new Listener();
        MessageHelper.Register<BoardGameDeletedEvent>(listener, e => listener.Received = e.Parameter);
        // Both handlers write the same field, so the final value shows the second registration's
        // handler ran last.
        MessageHelper.Register<BoardGameDeletedEvent>(listener, e => listener.Received = "again " + e.Parameter);
        // The event is published on a new aggregator and still reaches handlers registered through
        // MessageHelper.
        new IEventAggregator().GetEvent<BoardGameDeletedEvent>().Publish("id-1");
        Assert.Equal("again id-1", listener.Received);
        // Unregistering keeps these handlers from reacting to the same event in later tests.
        MessageHelper.Unregister<BoardGameDeletedEvent>(listener);
    }
}

/// <summary>
/// The base rules that need the phone's Preferences: the UI language and the search history. Also the
/// translation culture, which is shared by the whole run.
/// </summary>
[Collection("phone")]
public class BaseSettingsTests
{
    public BaseSettingsTests()
    {
        // xUnit makes a new instance for each test, so each test reads and writes Preferences in
        // its own folder.
        Phone.Install(Path.Combine(Path.GetTempPath(), "base-tests", Guid.NewGuid().ToString("N")));
    }

    [Fact]
    public void TranslationsFollowTheCultureAndFallBackToTheKey()
    {
        var before = AppResources.Culture;
        try
        {
            AppResources.Culture = CultureInfo.GetCultureInfo("en");
            Assert.Equal("Cancel", Helper.GetTranslationText("Cancel"));
            Assert.Equal("Edit Catan", Helper.GetTranslationText("Edit", "Catan"));
            // A key with no translation comes back as the key itself, and the second argument is
            // placed into the text: "Edit" with "Catan" gives "Edit Catan".
            Assert.Equal("NoSuchKey", Helper.GetTranslationText("NoSuchKey"));

            AppResources.Culture = CultureInfo.GetCultureInfo("de");
            Assert.Equal("Abbrechen", AppResources.Cancel);
            // The generated property and the lookup by key both follow the new culture.
            Assert.Equal("Abbrechen", Helper.GetTranslationText("Cancel"));
        }
        finally
        {
            AppResources.Culture = before;
        }
    }

    [Fact]
    public void ChosenLanguageChangesTheTextsAndUnknownFallsBackToEnglish()
    {
        // Both cultures are saved because LoadResourceLanguage changes both of them.
        var before = (AppResources.Culture, Thread.CurrentThread.CurrentUICulture);
        try
        {
            AppSettings.DefaultLanguageCode = "de";
            Helper.LoadResourceLanguage();
            Assert.Equal("Abbrechen", AppResources.Cancel);
            Assert.Equal("de", Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);

            AppSettings.DefaultLanguageCode = "xx";
            Helper.LoadResourceLanguage();
            // The unknown code "xx" gives the English texts.
            Assert.Equal("Cancel", AppResources.Cancel);
        }
        finally
        {
            (AppResources.Culture, Thread.CurrentThread.CurrentUICulture) = before;
        }
    }

    [Fact]
    public void SearchHistoryKeepsNewestFirstWithoutRepeatsUpToTheCap()
    {
        SearchHistory.Push(new SearchOptions { Query = "Catan" });
        SearchHistory.Push(new SearchOptions { Query = "Azul" });
        SearchHistory.Push(new SearchOptions { Query = "catan" });
        var texts = SearchHistory.GetHistoryItems().Select(x => x.Text).ToList();
        // Entries match ignoring case: pushing "catan" removes the older "Catan" and puts the new
        // entry first, ahead of "Azul".
        Assert.Equal(["name: catan", "name: Azul"], texts.Take(2));
        Assert.DoesNotContain("name: Catan", texts);

        for (var i = 0; i < 120; i++)
            SearchHistory.Push(new SearchOptions { Query = "game " + i });
        // 3 + 120 = 123 pushes leave 100 entries.
        Assert.Equal(100, SearchHistory.GetHistoryItems().Count);
        var saved = JsonConvert.DeserializeObject<HistoryItem[]>(Preferences.Get("search-history", ""));
        Assert.Equal(100, saved.Length);
        // The JSON stored under "search-history" holds the same 100 entries, newest first.
        Assert.Equal("name: game 119", saved[0].Text);
    }
}
