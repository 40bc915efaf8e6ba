using Dradavex.MyBoardGameCollection.Mappers.Base;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;

namespace Dradavex.MyBoardGameCollection.Mappers;

/// <summary>
/// Copies a Media model into a detail view item, reusing the target if given; unlike the edit
/// mapping, it keeps the separate thumbnail URL.
/// </summary>
public class MediaToDetailConverter : ToConverter<Media, MediaForDetail>
{
	public override MediaForDetail Convert(Media source, MediaForDetail target)
	{
		target ??= new();
		target.Id = source.Id;
		target.Name = source.Name;
		target.Url = source.Url;
		target.UrlThumb = source.UrlThumb;
		target.BoardGameId = source.BoardGameId;
		target.Type = source.Type;
		target.IsCustom = source.IsCustom;
		return target;
	}
}
