using Dradavex.MyBoardGameCollection.Mappers.Base;
using Dradavex.MyBoardGameCollection.Models.Enumerations;
using Dradavex.MyBoardGameCollection.ViewModels.MediaList;

namespace Dradavex.MyBoardGameCollection.Mappers;

/// <summary>
/// Reduces a Media model to a list row with id, name and URL.
/// </summary>
public class MediaToListConverter : ToConverter<Media, MediaForList>
{
	public override MediaForList Convert(Media source, MediaForList target)
	{
		target ??= new();
		target.Id = source.Id;
		target.Name = source.Name;
		target.Url = source.Url;
		// Only the Image media type sets IsImage; every other type counts as non-image.
		target.IsImage = source.Type == MediaTypes.Image;
		return target;
	}
}
