/*
 * Maps a top-played cloud result to a search-list item with only id, name and image, leaving year,
 * rank and score unset.
 */
using Dradavex.MyBoardGameCollection.Mappers.Base;
using Dradavex.MyBoardGameCollection.CloudService.Objects;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGamesSearch;

namespace Dradavex.MyBoardGameCollection.Mappers;

public class BoardGameToSearchFromTopPlayedResultConverter : ToConverter<TopPlayedResultItem, BoardGameForSearch>
{
	public override BoardGameForSearch Convert(TopPlayedResultItem source, BoardGameForSearch target)
	{
		// Returns a new object and never writes to the passed target.
		return new BoardGameForSearch
		       {
			       CloudId = source.CloudId,
			       Name = source.Name,
			       ImageUrl = source.Url
		       };
	}
}
