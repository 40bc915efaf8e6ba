using System.Globalization;
using Android.StandIn;
using Dradavex.MyBoardGameCollection.Converters;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels;
using Launcher;
using Microsoft.Maui.Controls;
using Xunit;

namespace Dradavex.MyBoardGameCollection.Tests;

[Collection("phone")]
public class ViewsTests
{
    // The pages show "no results", notes, titles and loading states through these converters.
    [Theory]
    [InlineData(nameof(InverseBoolConverter), true, false)]
    [InlineData(nameof(InverseBoolConverter), false, true)]
    [InlineData(nameof(CollectionHasNoResultsConverter), null, true)]
    [InlineData(nameof(CollectionHasNoResultsConverter), new int[0], true)]
    [InlineData(nameof(CollectionHasNoResultsConverter), new[] { 1 }, false)]
    [InlineData(nameof(CollectionHasResultsConverter), new[] { 1 }, true)]
    [InlineData(nameof(HasStringConverter), "", false)]
    [InlineData(nameof(HasStringConverter), "note", true)]
    [InlineData(nameof(HasNoStringConverter), null, true)]
    public void Converters_give_the_visibility_the_pages_bind(string converter, object value, bool visible)
    {
        var type = typeof(InverseBoolConverter).Assembly.GetType(typeof(InverseBoolConverter).Namespace + "." + converter);
        var result = ((IValueConverter)Activator.CreateInstance(type)).Convert(value, typeof(bool), null, CultureInfo.InvariantCulture);
        Assert.Equal(visible, result);
    }

    // The screen settles when the app is quiet; a page that loads over the network may still be loading.
    private static string WaitFor(Screen screen, string text)
    {
        var shown = screen.Render();
        for (var end = DateTime.UtcNow.AddSeconds(10); !shown.Contains(text) && DateTime.UtcNow < end; shown = screen.Render())
            Thread.Sleep(50);
        return shown;
    }

    private static T OnPage<T>(Func<Page, T> read)
    {
        T value = default;
        Phone.UiThread.Invoke(() => value = read(((Shell)Application.Current.Windows[0].Page).CurrentPage));
        return value;
    }

    // BoardGameSearchPage.xaml.cs: the order of the tabs decides which list the search page shows.
    [Fact]
    public void EachSearchTabShowsItsOwnList()
    {
        using var screen = StartTests.Launch();
        foreach (var (tab, list) in new[] { ("Popular games", "Popular"), ("Best ranked", "Best"), ("Most played", "TopPlayed"), ("Search", "Search") })
        {
            screen.Send("tap " + tab);
            var vm = OnPage(p => (BoardGameSearchViewModel)p.BindingContext);
            var active = new[] { ("Search", vm.IsSearchActive), ("Popular", vm.IsPopularActive), ("Best", vm.IsBestActive), ("TopPlayed", vm.IsTopPlayedActive) };
            Assert.Equal([list], active.Where(x => x.Item2).Select(x => x.Item1));
        }
    }

    // BoardGameDetailPage.xaml.cs: a catalogue game offers Add and nothing to edit or delete; a game of
    // mine offers Delete in the toolbar and Edit on the floating button (Android).
    [Fact]
    public void DetailOffersAddForACatalogueGameAndEditDeleteForMyGame()
    {
        using var screen = StartTests.Launch();
        screen.Send("type Search catan");
        screen.Send("enter Search");
        screen.Send("tap Catan");
        var catalogue = WaitFor(screen, "== Catan (1995) ==");
        Assert.Contains("[Add]", catalogue);
        Assert.DoesNotContain("toolbar:", catalogue);
        Assert.DoesNotContain("[Edit]", catalogue);

        screen.Send("tap Add");
        screen.Send("Owned");
        screen.Send("tab My games");
        screen.Send("tap Owned");
        screen.Send("tap Catan");
        var mine = WaitFor(screen, "== Catan (1995) ==");
        Assert.Contains($"toolbar: [{AppResources.Delete}]", mine, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("[Edit]", mine);
        Assert.DoesNotContain("[Add]", mine);
    }
}
