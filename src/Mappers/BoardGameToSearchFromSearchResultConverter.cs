/*
 * Maps a text-search cloud result to a search-list item that carries a score and a detail link but
 * no rank.
 */
using Dradavex.MyBoardGameCollection.Mappers.Base;
using Dradavex.MyBoardGameCollection.Models.Enumerations;
using Dradavex.MyBoardGameCollection.CloudService.Objects;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGamesSearch;

namespace Dradavex.MyBoardGameCollection.Mappers;

public class BoardGameToSearchFromSearchResultConverter : ToConverter<SearchResultItem, BoardGameForSearch>
{
	public override BoardGameForSearch Convert(SearchResultItem source, BoardGameForSearch target)
	{
		// The result's Url goes to DetailUrl, while ImageUrl comes from its own field; the target
		// argument is unused.
		return new BoardGameForSearch
		       {
			       CloudId = source.CloudId,
			       Name = source.Name,
			       Year = source.Year,
			       ImageUrl = source.ImageUrl,
			       Score = source.Score,
			       DetailUrl = source.Url
		       };
	}
}
