/*
 * Turns a product title found by barcode into a search-friendly game title, and calls a remote
 * barcode service to look up or submit barcode-title pairs. CleanUp lowercases the title and
 * strips a fixed list of words. It drops generic words only when enough text remains, turns
 * separators into spaces and removes the first bracketed section of each kind.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGamesSearch.Objects;

namespace Dradavex.MyBoardGameCollection
{
  public static class BarcodeHelper
  {
    private static string[] RemoveText = new string[] {
      "lello",
      "999games",
      "999 games",
      "white goblin games",
      "z- man games",
      "smart games",
      "asmodée",
      "asmodee",
      "deluxe edition",
      "identity games",
      "board game",
      "jeux en famille",
      "cocktail games",
      "hasbro",
      "expansion",
      "haba"
    };

    /// <summary>
    /// Each word is removed only if the result stays longer than five characters. For example, 'uno
    /// card game' keeps 'card game' (removing it leaves 4 characters) but loses 'game', giving 'uno
    /// card'.
    /// </summary>
    private static string[] RemoveTextWhenTextLeft = new string[] {
      "card game",
      "game" };

    private static string[] ReplaceWithSpace = new string[] {
      "-",
      ":"
    };

    public static string CleanUp(string title)
    {
      if (string.IsNullOrEmpty(title))
        return null;

      title = title.ToLowerInvariant();
      // Replacement is plain substring matching, so a listed word inside a longer word is cut out
      // as well.
      foreach (string text in RemoveText)
        title = title.Replace(text, "");

      foreach (string text in RemoveTextWhenTextLeft)
      {
        string temp = title.Replace(text, "");
        if (temp.Length > 5)
          title = temp;
      }

      foreach (string text in ReplaceWithSpace)
        title = title.Replace(text, " ");

      title = RemoveBetween(title, '(', ')');
      title = RemoveBetween(title, '[', ']');

      return title.Trim();
    }

    /// <summary>
    /// Removes only the first begin..end pair, brackets included, so 'a (b) c' becomes 'a  c'; an
    /// unmatched opening character leaves the string unchanged.
    /// </summary>
    public static string RemoveBetween(string s, char begin, char end)
    {
      int beginIndex = s.IndexOf(begin);
      if (beginIndex >= 0)
      {
        int endindex = s.IndexOf(end, beginIndex + 1);
        if (endindex > beginIndex)
          s = s.Remove(beginIndex, endindex - beginIndex + 1);
      }
      return s;
    }

    public static async Task<string> TranslateBarcode(string barcode)
    {
      // A failed, empty or unparsable lookup gives null, because CallJsonApiAsync returns default
      // in those cases.
      BarcodeResult result = await Helper.CallJsonApiAsync<BarcodeResult>("https://www.clevergamer.net/api/barcode/" + barcode + "?type=boardgame");
      return result?.game_name;
    }

    public static async void PostNewBarcode(string barcode, string gameTitle)
    {
      JObject jsonObject = new JObject
      {
        ["Barcode"] = barcode ?? "",
        ["Name"] = gameTitle ?? "",
        ["Type"] = "boardgame"
      };
      await Helper.PostData("https://www.clevergamer.net/api/barcode", jsonObject);
    }
  }
}
