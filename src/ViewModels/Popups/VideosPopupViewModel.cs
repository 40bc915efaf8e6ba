/*
 * Turns video data into thumbnails for a popup and tracks which video should play. Each
 * SetupVideos overload clears the old entries, builds new thumbnails in _list, selects the first
 * one and runs ItemSelectedCommand, which copies that thumbnail's UrlPath into VideoId. Items is
 * then replaced with a new collection for the view.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using Dradavex.MyBoardGameCollection.Maui.Services;
using Dradavex.MyBoardGameCollection.Models;
using Dradavex.MyBoardGameCollection.Services;
using Dradavex.MyBoardGameCollection.Traits;
using Dradavex.MyBoardGameCollection.ViewModels.Components.Main;
using Dradavex.MyBoardGameCollection.Views;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups
{
    public partial class VideosPopupViewModel : NotifyPropertyChanged
    {
        private readonly INavigationService _navigationService;

        /// <summary>
        /// Working list rebuilt by each SetupVideos call and copied into Items at the end.
        /// </summary>
        private List<VideoThumbnail> _list;

        [ObservableProperty]
        private VideoThumbnail? _selectedItem;

        [ObservableProperty]
        private string? _videoId;

        [ObservableProperty]
        private ObservableCollection<VideoThumbnail> _items;

        public VideosPopupViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            Title = "Videos";

            _list = new List<VideoThumbnail>();
            _items = new ObservableCollection<VideoThumbnail>();
        }

        /// <summary>
        /// Reads SelectedItem, not any command argument; a null selection or null UrlPath leaves
        /// VideoId at its previous value.
        /// </summary>
        [RelayCommand]
        public void ItemSelected()
        {
            if (SelectedItem == null || 
                SelectedItem.UrlPath == null) return;

            VideoId = SelectedItem.UrlPath;
        }

        public void SetupVideos(IList<SearchResult> videos)
        {
            _list.Clear();
            Items.Clear();

            foreach (var video in videos)
            {
                _list.Add(new VideoThumbnail()
                {
                    Name = video.Name,
                    Duration = video.Duration,
                    UrlPath = WebUtility.ParseYouTubeVideoId(video.ContentUrl),
                    ThumbnailUrl = video.ThumbnailUrl
                });
            }

            // With no videos nothing is selected, so VideoId keeps whatever an earlier load set.
            if (_list.Count > 0)
            {
                SelectedItem = _list[0];
                // SelectedItem must be assigned first, because the command ignores the passed item
                // and reads SelectedItem.
                ItemSelectedCommand.Execute(_list[0]);
            }
            Items = new ObservableCollection<VideoThumbnail>(_list);
        }

        public void SetupVideos(ItemDetailsResult details)
        {
            _list.Clear();
            Items.Clear();

            // For example, three videos give the title "Videos (3)"; the search overload leaves
            // Title unchanged.
            Title = $"Videos ({details.Videos.Count})";

            foreach (var video in details.Videos)
            {
                _list.Add(new VideoThumbnail()
                {
                    Name = video.Name,
                    Duration = video.Duration,
                    UrlPath = video.UrlPath,
                    ThumbnailUrl = video.ThumbnailUrl
                });
            }

            if (_list.Count > 0)
            {
                SelectedItem = _list[0];
                ItemSelectedCommand.Execute(_list[0]);
            }
            Items = new ObservableCollection<VideoThumbnail>(_list);
        }
    }
}
