/*
 * Holds one shared placeholder entity for each of five types, each named with NEW; these are
 * single static objects, so any change to one is seen by every caller.
 */
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Resources.Strings;

namespace Dradavex.MyBoardGameCollection.Models;

public static class New
{
    /// <summary>
    /// If the resource reads "New", this becomes "- NEW -"; it is fixed when the type is first
    /// initialised.
    /// </summary>
    public static readonly string NEW = $"- {AppResources.New?.ToUpperInvariant()} -";

    public static readonly BoardGame BOARDGAME = new() { Name = NEW };

    public static readonly Collection COLLECTION = new() { Name = NEW };

    public static readonly Language LANGUAGE = new() { Name = NEW };

    public static readonly Location LOCATION = new() { Name = NEW };

    public static readonly Person PERSON = new() { Name = NEW };
}
