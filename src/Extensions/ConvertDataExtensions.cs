/*
 * Turns a board game list item's numbers into short display strings: image URL, play time, player
 * count with minimum age, and a one-to-five star weight rating. Each method reads only the item it
 * is given.
 */
using Dradavex.MyBoardGameCollection.ViewModels.BoardGames;

namespace Dradavex.MyBoardGameCollection.Extensions
{
    public static class ConvertDataExtensions
    {
        public static string GetImageUrlSmall(this BoardGameForList item)
        {
            return Helper.UpdateImageUrl(item.ImageUrl);
        }

        public static string GetPlaytimeInfo(this BoardGameForList item)
        {
            // A range is shown only when both ends are positive and differ: 30 and 60 give
            // "30-60'", while 45 and 45 fall through to "45'".
            if (item.AveragePlayTimeInMinutesLow > 0 && item.AveragePlayTimeInMinutesHigh > 0 && item.AveragePlayTimeInMinutesLow != item.AveragePlayTimeInMinutesHigh)
            {
                return $"{item.AveragePlayTimeInMinutesLow}-{item.AveragePlayTimeInMinutesHigh}'";
            }
            else if (item.AveragePlayTimeInMinutesLow > 0)
            {
                return $"{item.AveragePlayTimeInMinutesLow}'";
            }
            else if (item.AveragePlayTimeInMinutesHigh > 0)
            {
                return $"{item.AveragePlayTimeInMinutesHigh}'";
            }
            // Neither value is positive, so there is no play time to show.
            return null;
        }

        public static string GetPlayerInfo(this BoardGameForList item)
        {
            var sb = new System.Text.StringBuilder();

            // Two positive ends always print a range, even when equal: 2 and 4 with age 10 give
            // "2-4 players, 10+". When only one end is known, the singular word is used only for
            // 1.
            if (item.NumberOfPlayersMinimum > 0 && item.NumberOfPlayersMaximum > 0)
            {
                sb.Append($"{item.NumberOfPlayersMinimum}-{item.NumberOfPlayersMaximum} " + Resources.Strings.AppResources.Players.ToLowerInvariant());
            }
            else if (item.NumberOfPlayersMinimum > 0)
            {
                sb.Append($"{item.NumberOfPlayersMinimum}");
                sb.Append(" " + (item.NumberOfPlayersMinimum == 1 ? Resources.Strings.AppResources.Player.ToLowerInvariant() : Resources.Strings.AppResources.Players.ToLowerInvariant()));
            }
            else if (item.NumberOfPlayersMaximum > 0)
            {
                sb.Append($"{item.NumberOfPlayersMaximum}");
                sb.Append(" " + (item.NumberOfPlayersMaximum == 1 ? Resources.Strings.AppResources.Player.ToLowerInvariant() : Resources.Strings.AppResources.Players.ToLowerInvariant()));
            }
            if (item.MinimumAge > 0)
            {
                // The comma is added only when a player part comes before the age, so an age alone
                // gives "12+".
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append($"{item.MinimumAge}+");
            }
            return sb.ToString();
        }

        public static string GetWeightTextAsPlusses(this BoardGameForList item)
        {
            // Weight_x1000 holds the weight times 1000, so 2800 means 2.8 and yields "***"; a zero
            // or negative weight falls into the single star.
            if (item.Weight_x1000 < 1500) // 1.5
                return "*";
            if (item.Weight_x1000 < 2400) // 2.4
                return "**";
            if (item.Weight_x1000 < 3350) // 3.35
                return "***";
            if (item.Weight_x1000 < 4500) // 4.5
                return "****";
            return "*****";
        }
    }
}
