/*
 * Base for converters that start from a user BoardGame, adding two display helpers that summarise
 * playtime and players with age. Subclasses still implement Convert from ToConverter and can call
 * these helpers while filling their target.
 */
using System.Text;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using BoardGame = Dradavex.MyBoardGameCollection.Models.User.BoardGame;

namespace Dradavex.MyBoardGameCollection.Mappers.Base;

public abstract class BoardGameToConverter<T> : ToConverter<BoardGame, T>
{
	/// <summary>
	/// Gives a range such as "30-60'" only when both bounds are positive and differ. Otherwise it
	/// gives the single positive bound, low first, so Low 45 and High 45 give "45'". When neither
	/// bound is positive it returns null.
	/// </summary>
	protected string GetPlaytimeInfo(BoardGame source)
	{
		if (source.AveragePlayTimeInMinutesLow > 0 && source.AveragePlayTimeInMinutesHigh > 0 && source.AveragePlayTimeInMinutesLow != source.AveragePlayTimeInMinutesHigh)
		{
			return $"{source.AveragePlayTimeInMinutesLow}-{source.AveragePlayTimeInMinutesHigh}'";
		}

		if (source.AveragePlayTimeInMinutesLow > 0)
		{
			return $"{source.AveragePlayTimeInMinutesLow}'";
		}

		if (source.AveragePlayTimeInMinutesHigh > 0)
		{
			return $"{source.AveragePlayTimeInMinutesHigh}'";
		}

		return null;
	}

	/// <summary>
	/// Both positive bounds give a range, so 2 and 4 give "2-4 players". Otherwise the one positive
	/// bound is used, with the singular word only for 1. A positive age adds "N+" after a comma,
	/// and an empty string comes back when nothing is known.
	/// </summary>
	protected string GetPlayerInfo(BoardGame source)
	{
		var playerSb = new StringBuilder();
		if (source.NumberOfPlayersMinimum > 0 && source.NumberOfPlayersMaximum > 0)
		{
			playerSb.Append($"{source.NumberOfPlayersMinimum}-{source.NumberOfPlayersMaximum} {AppResources.Players.ToLowerInvariant()}");
		}
		else if (source.NumberOfPlayersMinimum > 0)
		{
			playerSb.Append($"{source.NumberOfPlayersMinimum}");
			playerSb.Append(" " + (source.NumberOfPlayersMinimum == 1 ? AppResources.Player.ToLowerInvariant() : AppResources.Players.ToLowerInvariant()));
		}
		else if (source.NumberOfPlayersMaximum > 0)
		{
			playerSb.Append($"{source.NumberOfPlayersMaximum}");
			playerSb.Append(" " + (source.NumberOfPlayersMaximum == 1 ? AppResources.Player.ToLowerInvariant() : AppResources.Players.ToLowerInvariant()));
		}

		if (source.MinimumAge > 0)
		{
			if (playerSb.Length > 0)
			{
				playerSb.Append(", ");
			}
			playerSb.Append($"{source.MinimumAge}+");
		}

		return playerSb.ToString();
	}
}
