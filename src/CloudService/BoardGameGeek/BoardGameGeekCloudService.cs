/*
 * Adapts the static BoardGameGeekHelper calls to the app's cloud-service result types, mostly by
 * filtering and mapping what the helper returns. Methods that take a string cloud id parse it as
 * an int first and return null or an error result when it is not numeric. A null result from the
 * helper becomes a generic error message rather than an exception. The class keeps no state of its
 * own, and the detail lookup runs two helper requests concurrently.
 */
using Dradavex.MyBoardGameCollection.CloudService.Objects;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;

namespace Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek;

public class BoardGameGeekCloudService : ICloudService
{
	public async Task<SearchResult> SearchAsync(CloudSearchOptions searchOptions)
	{
		var apiResult = await BoardGameGeekHelper.GetSearchViaWeb(searchOptions);

		var result = new SearchResult();

		// A null helper result is the only failure signal here; an empty list still counts as
		// success.
		if (apiResult != null)
		{
			// If there is no Name, it's an refunded game in BGG for some reason, so we skip it
			result.Results = apiResult.Results
				.Where(x => !string.IsNullOrEmpty(x.Name)).ToList();
		}
		else
		{
			result.ErrorMessage = "Something went wrong. Please try again.";
		}

		return result;
	}

	public async Task<List<Objects.RecommendedObjects.Rec>> GetRecommendedAsync(string cloudId)
	{
		return await BoardGameGeekHelper.GetRecommendedAsync(cloudId);
	}

	public async Task<List<Objects.DetailResultObjects.Item>> GetDetailForIdsAsync(List<string> idsAsString)
	{
		// Every id must be numeric: int.Parse throws on the first one that is not, so the whole
		// call fails instead of skipping that id.
		var result = await BoardGameGeekHelper.GetDetail(idsAsString.Select(int.Parse).ToList());
		return result.Item;
	}

	public async Task<BoardGameForDetail> GetDetailAsBoardGameForDetailAsync(DataRepository dataRepository, string cloudId)
	{
		// A non-numeric id returns null, so callers must handle a missing detail object.
		if (!int.TryParse(cloudId, out var objectId))
		{
			return null;
		}

		// Start both API requests in parallel
		Objects.DetailResultObjects.Item? apiNew = null;
		List<Objects.ImageResultObjects.Image>? images = null;

		// Each lambda writes its own captured variable, and WhenAll finishes only after both tasks
		// are done, so both values are assigned before FromApi reads them.
		await Task.WhenAll(
			Task.Run(async () => apiNew = await BoardGameGeekHelper.GetDetail(objectId)),
			Task.Run(async () => images = await BoardGameGeekHelper.GetImages(objectId))
		);

		return await BoardGameForDetail.FromApi(apiNew, images, dataRepository);
	}


	public async Task<HotResult> GetHotAsync()
	{
		var apiResult = await BoardGameGeekHelper.GetHot();

		var result = new HotResult();

		if (apiResult != null)
		{
			// Items with no name value are dropped. Null-safe access turns a missing thumbnail or
			// year into null instead of throwing.
			result.Items = apiResult.Item
				.Where(x => !string.IsNullOrEmpty(x.Name?.Value))
				.Select(source => new HotResultItem
				{
					CloudId = source.Id,
					Name = source.Name?.Value,
					Url = source.Thumbnail?.Value,
					Year = source.Yearpublished?.Value,
					Rank = source.Rank
				}).ToList();
		}
		else
		{
			result.ErrorMessage = "Something went wrong. Please try again.";
		}

		return result;
	}

	public async Task<BestResult> GetBestAsync(int page)
	{
		return await BoardGameGeekHelper.GetBest(page);
	}

	public async Task<TopPlayedResult> GetTopPlayedAsync(int page)
	{
		return await BoardGameGeekHelper.GetTopPlayed(page);
	}


	public async Task<CommentResult> GetCommentsAsync(string cloudId, int pageNumber, int maxResults)
	{
		if (!int.TryParse(cloudId, out var objectId))
		{
			return new CommentResult { ErrorMessage = "Invalid objectId: " + cloudId };
		}

		var apiResult = await BoardGameGeekHelper.GetComments(objectId, pageNumber, maxResults);
		if (apiResult == null)
		{
			return new CommentResult { ErrorMessage = $"No result returned by BoardGameGeek (objectId: '{objectId}')" };
		}

		return new CommentResult
		{
			PageNumber = apiResult.Page,
			ResultCount = apiResult.Totalitems,
			Items = apiResult.Comment.Where(x => x.Value?.Length > 125).Select(x => new CommentResultItem()
			{
				Text = x.Value?.Trim(),
				Rating = string.Equals(x.Rating, "N/A", StringComparison.OrdinalIgnoreCase) ? null : x.Rating,
				UserName = x.Username?.Trim(),

			}).ToList(),
			HasMore = apiResult.Comment.Count == maxResults
		};
	}

	public string GetForumUrl(string cloudId, string name)
	{
		// A non-numeric id yields null instead of a URL.
		if (!int.TryParse(cloudId, out var objectId))
		{
			return null;
		}

		return BoardGameGeekHelper.GetForumUrl(objectId, name);
	}


	public async Task<VideoResult> GetVideosAsync(string cloudId)
	{
		if (!int.TryParse(cloudId, out var objectId))
		{
			return new VideoResult { ErrorMessage = "Invalid objectId: " + cloudId };
		}

		var apiResult = await BoardGameGeekHelper.GetVideos(objectId);

		var result = new VideoResult();

		if (apiResult != null)
		{
			// Text fields are trimmed. A null images object leaves both image URLs null.
			result.Items = apiResult.Select(source => new VideoResultItem
			{
				Title = source.title?.Trim(),
				Duration = source.duration,
				Language = source.language?.Trim(),
				VideoId = source.extvideoid?.Trim(),
				VideoImageUrl = source.images?.square?.Trim(),
				VideoImageUrlThumb = source.images?.thumb?.Trim()
			}
			).ToList();
		}
		else
		{
			result.ErrorMessage = "Something went wrong. Please try again.";
		}

		return result;
	}
}
