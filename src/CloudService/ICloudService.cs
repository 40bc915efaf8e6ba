using Dradavex.MyBoardGameCollection.CloudService.Objects;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;

namespace Dradavex.MyBoardGameCollection.CloudService;

/// <summary>
/// The online catalogue as the app's view models use it (implemented by BoardGameGeekCloudService).
/// </summary>
public interface ICloudService
{
    Task<SearchResult> SearchAsync(CloudSearchOptions searchOptions);
    Task<List<BoardGameGeek.Objects.RecommendedObjects.Rec>> GetRecommendedAsync(string cloudId);
    Task<List<BoardGameGeek.Objects.DetailResultObjects.Item>> GetDetailForIdsAsync(List<string> idsAsString);
    Task<BoardGameForDetail> GetDetailAsBoardGameForDetailAsync(DataRepository dataRepository, string cloudId);
    Task<HotResult> GetHotAsync();
    Task<BestResult> GetBestAsync(int page);
    Task<TopPlayedResult> GetTopPlayedAsync(int page);
    Task<CommentResult> GetCommentsAsync(string cloudId, int pageNumber, int maxResults);
    string GetForumUrl(string cloudId, string name);
    Task<VideoResult> GetVideosAsync(string cloudId);
}
