/*
 * Fills a play-session edit view from the user PlaySession model, reusing or creating the target;
 * it is the reverse of the edit-to-model mapping.
 */
using Dradavex.MyBoardGameCollection.ViewModels.PlaySessionList;
using PlaySession = Dradavex.MyBoardGameCollection.Models.User.PlaySession;
using Dradavex.MyBoardGameCollection.Mappers.Base;
using System;

namespace Dradavex.MyBoardGameCollection.Mappers;

public class PlaySessionToEditConverter : ToConverter<PlaySession, PlaySessionForEdit>
{
	public override PlaySessionForEdit Convert(PlaySession source, PlaySessionForEdit target)
	{
		target ??= new PlaySessionForEdit();

		target.Id = source.Id;
		target.BoardGameId = source.PlayedGameId;
		target.BoardGameName = source.PlayedGameTitle;
		target.HasFinished = source.HasFinishedGame;
		target.LocationId = source.LocationId;
		target.LocationName = source.LocationName;
		target.MinutesPlayed = source.TimePlayedInMinutes;
		target.Notes = source.Notes;
		// PlayedOn is copied as stored, so a session saved without a date comes back holding
		// DateTime.MinValue rather than empty.
		target.PlayedOn = source.PlayedOn;
		target.NumberOfPlays = source.NumberOfPlays;

		return target;
	}
}
