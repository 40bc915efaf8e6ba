/*
 * Copies a list-view player row back onto a PlaySessionPlayer model. It copies the same seven
 * fields as the edit mapping, so both view kinds save alike.
 */
using Dradavex.MyBoardGameCollection.Mappers.Base;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.PlaySessionObjects;

namespace Dradavex.MyBoardGameCollection.Mappers;

public class PlaySessionPlayerListToPlaySessionPlayerConverter : ToConverter<PlaySessionPlayerForList, PlaySessionPlayer>
{
	public override PlaySessionPlayer Convert(PlaySessionPlayerForList source, PlaySessionPlayer target)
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
