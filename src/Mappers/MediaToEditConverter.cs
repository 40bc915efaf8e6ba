using Dradavex.MyBoardGameCollection.Mappers.Base;
using Dradavex.MyBoardGameCollection.ViewModels.MediaEdit;

namespace Dradavex.MyBoardGameCollection.Mappers;

/// <summary>
/// Fills an edit view item from a Media model, reusing or creating the target; the thumbnail URL is
/// not copied.
/// </summary>
public class MediaToEditConverter : ToConverter<Media, MediaForEdit>
{
	public override MediaForEdit Convert(Media source, MediaForEdit target)
	{
		target ??= new();
		target.Id = source.Id;
		target.Name = source.Name;
		target.Url = source.Url;
		target.BoardGameId = source.BoardGameId;
		target.Type = source.Type;
		target.IsCustom = source.IsCustom;
		return target;
	}
}
