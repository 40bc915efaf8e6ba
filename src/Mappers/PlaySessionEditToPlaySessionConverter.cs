/*
 * Writes an edited play session back onto a user PlaySession, creating one when no target is
 * passed. Player rows are not touched here; the player converters in this folder map them.
 */
using Dradavex.MyBoardGameCollection.ViewModels.PlaySessionList;
using PlaySession = Dradavex.MyBoardGameCollection.Models.User.PlaySession;
using Dradavex.MyBoardGameCollection.Mappers.Base;
using PlaySessionPlayer = Dradavex.MyBoardGameCollection.Models.User.PlaySessionPlayer;
using System;
using Dradavex.MyBoardGameCollection.ViewModels.PlaySessionObjects;

namespace Dradavex.MyBoardGameCollection.Mappers;

public class PlaySessionEditToPlaySessionConverter : ToConverter<PlaySessionForEdit, PlaySession>
{
	public override PlaySession Convert(PlaySessionForEdit source, PlaySession target)
	{
		target ??= new PlaySession();

		target.Id = source.Id;
		target.HasFinishedGame = source.HasFinished;
		target.LocationId = source.LocationId;
		target.LocationName = source.LocationName;
		target.Notes = source.Notes;
		// The edit model's BoardGameId and BoardGameName map to PlayedGameId and PlayedGameTitle.
		target.PlayedGameId = source.BoardGameId;
		target.PlayedGameTitle = source.BoardGameName;
		// An empty date is stored as DateTime.MinValue.
		target.PlayedOn = source.PlayedOn.HasValue ? source.PlayedOn.Value : DateTime.MinValue;
		target.TimePlayedInMinutes = source.MinutesPlayed;
		target.NumberOfPlays = source.NumberOfPlays;

		return target;
	}
}
