/*
 * Maps a popular cloud result to a search-list item, copying rank but, unlike the best-result
 * mapper, no score.
 */
using Dradavex.MyBoardGameCollection.CloudService.Objects;
using Dradavex.MyBoardGameCollection.Mappers.Base;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGamesSearch;

namespace Dradavex.MyBoardGameCollection.Mappers;

public class BoardGameToSearchFromPopularResultConverter : ToConverter<HotResultItem, BoardGameForSearch>
{
	public override BoardGameForSearch Convert(HotResultItem source, BoardGameForSearch target)
	{
		// Any supplied target is ignored and a new instance is returned.
		return new BoardGameForSearch
		       {
			       CloudId = source.CloudId,
			       Name = source.Name,
			       Year = source.Year,
			       ImageUrl = source.Url,
			       Rank = source.Rank
		       };
	}
}
