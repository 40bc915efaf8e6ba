using System.Globalization;
using Dradavex.MyBoardGameCollection.Converters;
using Microsoft.Maui.Controls;
using Xunit;

namespace Dradavex.MyBoardGameCollection.Tests;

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
}
