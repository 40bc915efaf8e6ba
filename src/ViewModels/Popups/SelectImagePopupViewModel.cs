/*
 * Searches for images through CleverGamerHelper using a query received on navigation, and exposes
 * the results as a bindable collection. Search starts again at offset 0 and replaces the
 * collection, while LoadMore requests the next offset and appends to it on the UI thread.
 * NextOffset is shared by both paths and is post-incremented after each request. Picking an image
 * invokes the OnImageSelected callback set by the opener and then navigates back.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Controls.UserDialogs.Maui;
using Microsoft.Maui.Controls;
using Dradavex.MyBoardGameCollection.CloudService.CleverGamer;
using Dradavex.MyBoardGameCollection.CloudService.CleverGamer.Objects;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Maui;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.Views.Popups.SelectImage.Objects;
using Image = Dradavex.MyBoardGameCollection.Views.Popups.SelectImage.Objects.Image;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class SelectImagePopupViewModel : ViewModelBase
{
    /// <summary>
    /// Counts requests rather than images. After Search it is 1, and each LoadMore sends the
    /// current value and then adds one.
    /// </summary>
    public int NextOffset { get; private set; }

    public ICommand SearchCommand { get; set; }

    public ICommand ClosePopupCommand { get; set; }

    private ObservableCollection<Image> _images;

    public ObservableCollection<Image> Images
    {
        get => _images;
        set
        {
            _images = value;
            OnPropertyChanged(nameof(Images));
        }
    }

    private Image _selectedImage;

    public Image SelectedImage
    {
        get => _selectedImage;
        set
        {
            _selectedImage = value;
            OnPropertyChanged(nameof(Images));

            // Setting null does not run the selection path, so clearing the selection has no
            // effect on navigation.
            if (value != null)
                SelectImage(value);
        }
    }

    public string OriginalSearch { get; private set; }

    private bool _isLoading;

    public bool IsLoading
    {
        get => _isLoading;
        set
        {
            _isLoading = value;
            OnPropertyChanged(nameof(IsLoading));
        }
    }

    public Action OnPurchasePage { get; set; }

    public Action<Image> OnImageSelected { get; set; }

    public string Query
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public bool ShowPurchasePage { get; private set; }

    public SelectImagePopupViewModel(INavigationService navigationService) : base(navigationService)
    {
        SearchCommand = new Command(async () => await Search());
        ClosePopupCommand = new Command(async () => await NavigationService.GoBackAsync());
    }


    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        // May be null, in which case GetQuery supplies a fallback term.
        Query = GetParameterValue<string>(parameters, "query", null);

        await Search();
    }

    #region Private Methods

    private string GetQuery()
    {
        return Query ?? "dradavex";
    }

    private async Task Search()
    {
        IsLoading = true;
        // Resetting here means a new search always starts at the first offset. The request below
        // sends 0 and leaves NextOffset at 1.
        NextOffset = 0;

        var imageSearch = await CleverGamerHelper.SearchImages(GetQuery(), NextOffset++);

        // Null Images from the service yield an empty collection, since the collection constructor
        // needs a sequence.
        Images = new ObservableCollection<Image>(imageSearch.Images?.Select(x => new Image
        {
            ContentSize = x.ContentSize, Text = x.Name, Url = x.Url, UrlThumb = x.UrlThumb
        }) ?? Enumerable.Empty<Image>());

        IsLoading = false;
    }

    private async void SelectImage(Image image)
    {
        // OnImageSelected must be set by the opener before an image is picked, because Invoke is
        // called on it with no null check.
        OnImageSelected.Invoke(image);
        await NavigationService.GoBackAsync();
    }

    private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
    {
        await Search();
    }

    #endregion

    /// <summary>
    /// Does not touch IsLoading and keeps the existing images, adding the new batch after them.
    /// </summary>
    public async Task LoadMore()
    {
        var imageSearch = await CleverGamerHelper.SearchImages(GetQuery(), NextOffset++);
        
        // The collection is changed on the UI thread because its change notifications update the
        // bound view.
        ThreadHelper.RunOnUiThread(() =>
        {
            Images.AddRange(imageSearch.Images?.Select(x => new Image
            {
                ContentSize = x.ContentSize, Text = x.Name, Url = x.Url, UrlThumb = x.UrlThumb
            }));
        });
    }
}
