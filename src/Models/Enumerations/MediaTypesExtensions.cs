/*
 * Turns a MediaTypes value into its member name as text; any value other than Image, Url or Video
 * gives an empty string.
 */
namespace Dradavex.MyBoardGameCollection.Models.Enumerations;

public static class MediaTypesExtensions
{
    public static string AsText(this MediaTypes mediaType)
    {
        return mediaType switch
        {
            MediaTypes.Image => nameof(MediaTypes.Image),
            MediaTypes.Url => nameof(MediaTypes.Url),
            MediaTypes.Video => nameof(MediaTypes.Video),
            _ => "",
        };
    }
}
