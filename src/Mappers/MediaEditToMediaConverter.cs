using Dradavex.MyBoardGameCollection.ViewModels.MediaEdit;
using Dradavex.MyBoardGameCollection.Mappers.Base;

namespace Dradavex.MyBoardGameCollection.Mappers;

/// <summary>
/// Copies an edited media item onto a Media model, creating one when no target is given.
/// </summary>
public class MediaEditToMediaConverter : ToConverter<MediaForEdit, Media>
{
	public override Media Convert(MediaForEdit source, Media target)
	{
		target ??= new();
		target.Id = source.Id;
		target.Name = source.Name;
		target.Url = source.Url;
		// The thumbnail URL is set to the same value as Url.
		target.UrlThumb = source.Url;
		target.BoardGameId = source.BoardGameId;
		target.Type = source.Type;
		target.IsCustom = source.IsCustom;
		return target;
	}
}
