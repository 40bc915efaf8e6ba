/*
 * Shows one image with its description and, when opened for a board game, lets the user make it
 * that game's main image. OnNavigatedTo reads the game id, description and both image urls. It
 * then raises the notice for ShowMarkMainButton, which is computed from the id and would not
 * refresh on its own. MarkAsMainImage loads the game for writing, copies both urls onto it, saves
 * it and closes the popup.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class ImagePopupViewModel : ViewModelBase
{
    /// <summary>
    /// Null or empty when the image is not tied to a game; the mark button is hidden then.
    /// </summary>
    private string BoardGameId { get; set; }
    private string ImageUrlThumb { get; set; }

    public string Description
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public string ImageUrl
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public bool ShowMarkMainButton => !string.IsNullOrEmpty(BoardGameId);

    public ICommand MarkAsMainImageCommand => GetCommand(async () => { await MarkAsMainImage(); }, "MarkAsMainImageCommand");

    public ICommand ClosePopupCommand => GetCommand(async () => { await NavigationService.GoBackAsync(); }, "ClosePopupCommand");

    private DataRepository DataRepository { get; }

    public ImagePopupViewModel(INavigationService navigationService, IEventAggregator eventAggregator, DataRepository dataRepository) : base(navigationService, eventAggregator)
    {
        DataRepository = dataRepository;
    }

    private async Task MarkAsMainImage()
    {
        // With a blank id the command does nothing and the popup stays open.
        if (string.IsNullOrWhiteSpace(BoardGameId))
            return;

        var boardGame = await DataRepository.GetByIdAsync<BoardGame>(BoardGameId, writeable: true);

        boardGame.ImageUrl = ImageUrl;
        boardGame.ImageUrlThumb = ImageUrlThumb;

        // Saved with sendEvent set to false, so this change is stored without raising the saved
        // event.
        await DataRepository.UpsertAsync<BoardGame, BoardGameSavedEvent>(boardGame, sendEvent: false);

        await NavigationService.GoBackAsync();
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        BoardGameId = GetParameterValue<string>(parameters, "boardgame-id");
        Description = GetParameterValue<string>(parameters, "description");
        ImageUrl = GetParameterValue<string>(parameters, "url");
        ImageUrlThumb = GetParameterValue<string>(parameters, "url-thumb");
        RaisePropertyChanged(nameof(ShowMarkMainButton));
    }
}
