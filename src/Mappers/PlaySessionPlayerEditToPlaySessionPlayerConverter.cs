/*
 * Copies an edited player row onto a PlaySessionPlayer model, reusing or creating the target.
 * SelectedPlayerName is not read, so PlayerName is the name saved.
 */
using Dradavex.MyBoardGameCollection.Mappers.Base;
using Dradavex.MyBoardGameCollection.ViewModels.PlaySessionObjects;
using Dradavex.MyBoardGameCollection.Models.User;

namespace Dradavex.MyBoardGameCollection.Mappers;

public class PlaySessionPlayerEditToPlaySessionPlayerConverter : ToConverter<PlaySessionPlayerForEdit, PlaySessionPlayer>
{
	public override PlaySessionPlayer Convert(PlaySessionPlayerForEdit source, PlaySessionPlayer target)
	{
		target ??= new();
		target.Id = source.Id;
		target.ColorName = source.ColorName;
		target.HasWon = source.HasWon;
		target.Notes = source.Notes;
		target.PlayerId = source.PlayerId;
		target.PlayerName = source.PlayerName;
		target.Score = source.Score;
		return target;
	}
}
