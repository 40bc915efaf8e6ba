/*
 * Copies a PlaySessionPlayer model into a list-view row, reusing or creating the target. It is the
 * reverse of the list-to-model mapping, with the same seven fields, so a round trip keeps them.
 */
using Dradavex.MyBoardGameCollection.Mappers.Base;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.PlaySessionObjects;

namespace Dradavex.MyBoardGameCollection.Mappers;

public class PlaySessionPlayerToListConverter : ToConverter<PlaySessionPlayer, PlaySessionPlayerForList>
{
	public override PlaySessionPlayerForList Convert(PlaySessionPlayer source, PlaySessionPlayerForList target)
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
