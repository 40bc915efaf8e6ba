/*
 * Picks random numbers and list items from one shared Random.
 */
namespace Dradavex.MyBoardGameCollection.Helpers;

public static class RandomHelper
{
    private static Random Random { get; } = new(DateTime.Now.Millisecond);

    public static int RandomInt(int min, int max)
    {
        return Random.Next(min, max);
    }

    public static T ChooseItem<T>(IList<T> items)
    {
        if (items.Count == 0) return default;

        // Next excludes max, so a list of 3 yields index 0, 1 or 2.
        var value = RandomInt(0, items.Count);

        return items[value];
    }
}
