/*
 * Kinds of media a game can hold: image, URL or video.
 */
namespace Dradavex.MyBoardGameCollection.Models.Enumerations;

public enum MediaTypes
{
    Image = 0,
    Url = 1,
    Video = 2,
}
