/*
 * Holds one page of search images plus next_offset, and Json.NET fills the Images list in place
 * because it has no setter.
 */
using Newtonsoft.Json;

namespace Dradavex.MyBoardGameCollection.CloudService.CleverGamer.Objects;

public class ImageSearchResult
{
    [JsonProperty("next_offset")]
    public int NextOffset { get; set; }

    [JsonProperty("images")]
    public Images Images { get; } = [];
}
