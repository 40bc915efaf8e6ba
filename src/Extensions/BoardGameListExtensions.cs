/*
 * Rewrites each board game's Name into a display title, adding the edition and, when two or more
 * games share the same title, the name of the game's collection. A first pass counts titles and a
 * second pass rewrites names in place on the same objects, which are also returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dradavex.MyBoardGameCollection.Models.User;

namespace Dradavex.MyBoardGameCollection.Extensions
{
    public static class BoardGameListExtensions
    {
        public static List<BoardGame> UniquifyTitles(this List<BoardGame> games, List<Collection> collections)
        {
            // The display title is the name alone, or the name and edition joined by " - " when an
            // edition is set.
            Func<BoardGame, string> nameFunc = (BoardGame game) =>
            {
                if (string.IsNullOrEmpty(game.Edition))
                    return game.Name;
                else
                    return game.Name + " - " + game.Edition;
            };
            var dict = new Dictionary<string, int>();

            // First pass: Count occurrences of display names
            foreach (var game in games)
            {
                string itemString = nameFunc(game);
                if (dict.ContainsKey(itemString))
                    dict[itemString]++;
                else
                    dict.Add(itemString, 1);
            }

            // Second pass: Update Name for items with duplicated display names
            foreach (var game in games)
            {
                string itemString = nameFunc(game);
                if (dict.TryGetValue(itemString, out int count))
                {
                    // Example: two games named Catan with no edition, in collections Home and
                    // Work, become "Catan (Home)" and "Catan (Work)"; a game whose collection is
                    // not found keeps the plain title.
                    if (count > 1)
                    {
                        string collectionName = collections.FirstOrDefault(x => x.Id == game.CollectionId)?.Name;
                        if (string.IsNullOrEmpty(collectionName))
                            game.Name = itemString;
                        else
                            game.Name = itemString + " (" + collectionName + ")";
                    }
                    else
                        game.Name = itemString;
                }
                else
                    game.Name = itemString;
            }

            return games;

        }
    }
}
