/*
 * Builds a search-list item from a best-ranked cloud result, copying id, name, year, image, rank
 * and score.
 */
using Dradavex.MyBoardGameCollection.Mappers.Base;
using Dradavex.MyBoardGameCollection.CloudService.Objects;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGamesSearch;

namespace Dradavex.MyBoardGameCollection.Mappers;

public class BoardGameToSearchFromBestResultConverter : ToConverter<BestResultItem, BoardGameForSearch>
{
	public override BoardGameForSearch Convert(BestResultItem source, BoardGameForSearch target)
	{
		// The passed target is ignored and a new object is returned, so callers must use the
		// return value.
		return new BoardGameForSearch
		       {
			       CloudId = source.CloudId,
			       Name = source.Name,
			       Year = source.Year,
			       ImageUrl = source.Url,
			       Rank = source.Rank,
			       Score = source.Score
		       };
	}
}
