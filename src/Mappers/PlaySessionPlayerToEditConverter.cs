/*
 * Fills a player edit view item from a PlaySessionPlayer model, reusing or creating the target.
 */
using Dradavex.MyBoardGameCollection.Mappers.Base;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.PlaySessionObjects;

namespace Dradavex.MyBoardGameCollection.Mappers;

public class PlaySessionPlayerToEditConverter : ToConverter<PlaySessionPlayer, PlaySessionPlayerForEdit>
{
	public override PlaySessionPlayerForEdit Convert(PlaySessionPlayer source, PlaySessionPlayerForEdit target)
	{
		target ??= new();
		target.Id = source.Id;
		target.ColorName = source.ColorName;
		target.HasWon = source.HasWon;
		target.Notes = source.Notes;
		target.PlayerId = source.PlayerId;
		target.PlayerName = source.PlayerName;
		// SelectedPlayerName is seeded from the same stored PlayerName as PlayerName.
		target.SelectedPlayerName = source.PlayerName;
		target.Score = source.Score;
		return target;
	}
}
