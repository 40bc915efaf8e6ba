/*
 * Popup that lists a board game's videos from the BoardGameGeek cloud service. OnNavigatedTo
 * requires a cloudid parameter and starts a refresh without awaiting it. GetItems fetches the
 * videos for that id and maps them to VideoForList, returning an empty list when the response is
 * unsuccessful. Choosing a video opens its YouTube page in the browser.
 */
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.CloudService;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Mappers;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups
{
    public class VideosPopupViewModel : Base.ListViewModel<VideoForList>
    {
        private readonly ICloudService _cloudService;

        /// <summary>
        /// Set in OnNavigatedTo and read by GetItems, so loading depends on navigation having
        /// happened first.
        /// </summary>
        private string _cloudId;

        public ICommand ClosePopupCommand => GetCommand(async () =>
        {
            await NavigationService.GoBackAsync();
        });

        public VideosPopupViewModel(Maui.Navigation.INavigationService navigationService, BoardGameGeekCloudService cloudService) : base(navigationService)
        {
            _cloudService = cloudService;
        }

        public override void OnNavigatedTo(Maui.Navigation.INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            _cloudId = GetParameterValue<string>(parameters, "cloudid");

            if (string.IsNullOrEmpty(_cloudId))
            {
                // Thrown before any loading starts, so a missing or empty id fails during
                // navigation.
                throw new System.IO.InvalidDataException("Can't load videos. Cloudid == null");
            }

            // The flag is raised before the refresh call, which is not awaited; OnNavigatedTo
            // returns while loading continues.
            IsRefreshing = true;
            Refresh(false).ConfigureAwait(false);
        }

        protected override async Task OnItemSelected(VideoForList? item)
        {
            // A null argument falls back to SelectedItem; if both are null, nothing happens.
            if (item == null)
            {
                item = SelectedItem;
            }

            if (item == null)
            {
                return;
            }

            await Helper.OpenBrowser($"https://www.youtube.com/watch?v={item.VideoId}");

            SelectedItem = null;
        }

        protected async override Task<IEnumerable<VideoForList>> GetItems()
        {
            var response = await _cloudService.GetVideosAsync(_cloudId);

            if (response.IsSuccess)
            {
                // Maps response.Items through BoardGameVideoToListConverter; an unsuccessful
                // response never reaches this mapping.
                return Extensions.MapExtensions.MapToEnumerable<BoardGameVideoToListConverter, CloudService.Objects.VideoResultItem, VideoForList>(response.Items);
            }
            return new List<VideoForList>();
        }
    }
}
