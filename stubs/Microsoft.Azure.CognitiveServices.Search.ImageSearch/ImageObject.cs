// Stands in for Microsoft.Azure.CognitiveServices.Search.ImageSearch (not served): the image result the app maps.
namespace Microsoft.Azure.CognitiveServices.Search.ImageSearch.Models;

public class ImageObject
{
    public string Name { get; set; }
    public string Text { get; set; }
    public string AccentColor { get; set; }
    public string ContentUrl { get; set; }
    public string ThumbnailUrl { get; set; }
    public string HostPageUrl { get; set; }
    public string ContentSize { get; set; }
}
