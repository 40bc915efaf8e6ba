/*
 * Maps one image entry of the search JSON onto properties, with JsonProperty binding the
 * snake-case and hyphenated keys.
 */
using Newtonsoft.Json;

namespace Dradavex.MyBoardGameCollection.CloudService.CleverGamer.Objects;

public class Image
{
    [JsonProperty("url_thumb")]
    public string UrlThumb { get; set; }

    [JsonProperty("url")]
    public string Url { get; set; }

    [JsonProperty("description")]
    public string Description { get; set; }

    [JsonProperty("name")]
    public string Name { get; set; }

    [JsonProperty("content-size")]
    public string ContentSize { get; set; }

    /// <summary>
    /// Returns Url, which is null when the JSON had no url key.
    /// </summary>
    public override string ToString()
    {
        return Url;
    }
}
