/*
 * Shows games recommended for one BoardGameGeek game and returns the chosen one to the caller.
 * OnNavigatedTo requires a cloudid parameter, marks the list as refreshing and starts Refresh
 * without awaiting it. GetItems supplies the entries for the base list by asking the cloud service
 * and mapping each result to a RecommendedForList, sorted by name. Selecting an entry closes the
 * popup with parameters that ask the caller to open the detail of that game.
 */
using Dradavex.MyBoardGameCollection.CloudService;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class RecommendedPopupViewModel : ListViewModel<RecommendedForList>
{
    private readonly ICloudService _cloudService;
    /// <summary>
    /// Set from navigation and read by GetItems, so it must be assigned before Refresh starts.
    /// </summary>
    private string? _cloudId;

    public ICommand ClosePopupCommand => GetCommand(async () => await NavigationService.GoBackAsync());

    public RecommendedPopupViewModel(INavigationService navigationService, BoardGameGeekCloudService cloudService) : 
        base(navigationService)
    {
        _cloudService = cloudService;
    }
    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        base.OnNavigatedTo(parameters);
        _cloudId = GetParameterValue<string?>(parameters, "cloudid");
        if (string.IsNullOrEmpty(_cloudId))
        {
            // Thrown during navigation when the parameter is missing or empty.
            throw new InvalidDataException("Can't load recommended. Cloudid == null");
        }
        IsRefreshing = true;
        // Not awaited, so navigation completes before the items arrive.
        Refresh().ConfigureAwait(false);
    }

    protected override async Task OnItemSelected(RecommendedForList? item)
    {
        // Falls back to the bound SelectedItem when no item is passed.
        item ??= SelectedItem;
        if (item == null)
        {
            return;
        }
        SelectedItem = null;
        // These keys tell the caller which game to open; Year is 0 when no year was published.
        await Close(new NavigationParameters
        {
            {"open-detail-for-also-like", true},
            {"cloudid", item.CloudId},
            {"name", item.Name},
            {"year", item.Year}
        });
    }

    protected override async Task<IEnumerable<RecommendedForList>> GetItems()
    {
        var result = await _cloudService.GetRecommendedAsync(_cloudId);
        if (result != null)
        {
            var items = result.Select(x => new RecommendedForList
            {
                CloudId = x.item.id,
                Description = x.description,
                Name = x.item.name,
                ImageUrl = x.image.src,
                Year = String.IsNullOrEmpty(x.yearpublished) ? 0 : int.Parse(x.yearpublished)
            }).ToList();
            // The sort is ordinal, so it follows character codes: uppercase sorts before
            // lowercase, for example "Zoo" before "apple".
            items.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
            return items;
        }
        // A null service result gives an empty list rather than null.
        return new List<RecommendedForList>();
    }
}
