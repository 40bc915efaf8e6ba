/*
 * Drives a popup that edits an existing Media record or creates a new one for a board game.
 * OnNavigatedTo reads the navigation parameters, and Load either fetches the record by id or
 * builds a new custom item, then starts change tracking on it. Save writes through the repository,
 * with MediaSavedEvent as its event type, and only does so when a name is present and tracked
 * changes exist. The private ShouldSave flag ties the commands to OnNavigatedFrom: closing,
 * deleting or a finished save clears it, so leaving the popup writes pending edits only when none
 * of those happened first.
 */
using Controls.UserDialogs.Maui;
using Dradavex.MyBoardGameCollection.Data;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class MediaEditPopupViewModel : ViewModelBase
{
    public string? BoardGameId { get; set; }
    public string PopupTitle
    {
        get => GetValue<string>(nameof(PopupTitle));
        set => SetValue(value, nameof(PopupTitle));
    }
    public Media Item
    {
        get => GetValue<Media>();
        set
        {
            SetValue(value);
            // ShowRemove is derived from Item, so its change notification has to be raised by hand
            // whenever Item is replaced.
            RaisePropertyChanged(nameof(ShowRemove));
        }
    }
    /// <summary>
    /// True only for a loaded item whose IsNew is false. A null Item gives null here, which is not
    /// equal to false, so the result is false.
    /// </summary>
    public bool ShowRemove => Item?.IsNew == false;
    public ICommand ClosePopupCommand => GetCommand(async () =>
    {
        // Clearing the flag first stops OnNavigatedFrom from saving the edits when the popup is
        // dismissed.
        ShouldSave = false;
        await NavigationService.GoBackAsync();
    });
    public ICommand SaveCommand => GetCommand(async () =>
    {
        await Save();
        // Save leaves ShouldSave true only when the name is missing, so the popup stays open to
        // fix it. Otherwise the flag is already cleared, and closing does not save a second time.
        if (ShouldSave)
        {
            return;
        }
        await Close();
    });
    public ICommand DeleteCommand => GetCommand(async () =>
    {
        // Cleared before deleting, so that leaving the popup afterwards does not upsert the
        // removed item again.
        ShouldSave = false;
        await DataRepository.DeleteAsync<Media, MediaDeletedEvent>(Item);
        await NavigationService.GoBackAsync();
    });
  
    public ICommand OpenUrlCommand => GetCommand(async () => await Helper.OpenBrowser(Item?.Url));
    public DataRepository DataRepository { get; }
    private bool ShouldSave { get; set; } = true;

    public MediaEditPopupViewModel(INavigationService navigationService,
        IUserDialogs userDialogs,
        DataRepository dataRepository) : base(navigationService, null, userDialogs: userDialogs)
    {
        DataRepository = dataRepository;
    }

    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        // When this check returns true, loading is skipped. The callbacks it receives are set up
        // in the private overload below.
        if (await CheckForItemDeleted(parameters))
        {
            return;
        }
        // Defaults to Image when no type is passed; Load uses the type only when it builds a new
        // item.
        var type = GetParameterValue(parameters, PopupParams.MediaEdit.Type, Models.Enumerations.MediaTypes.Image);
        // Must be set before Load, which copies it into a newly created item.
        BoardGameId = GetParameterValue<string>(parameters, PopupParams.MediaEdit.BoardGameId);
        await Load(GetParameterValue<string>(parameters, PopupParams.MediaEdit.MediaId), type);
    }
   
    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        if (ShouldSave)
        {
            await Save();
        }
    }

    private async Task Load(string? id, Models.Enumerations.MediaTypes type)
    {
        // A non-empty id loads the stored record; a null or empty id creates a new custom item for
        // the current board game.
        if (!string.IsNullOrEmpty(id))
        {
            PopupTitle = string.Format(Resources.Strings.AppResources.Edit, string.Empty);
            Item = await DataRepository.GetByIdAsync<Media>(id, true, false);
        }
        else
        {
            PopupTitle = Resources.Strings.AppResources.Add;
            Item = new Media
            {
                BoardGameId = BoardGameId,
                Type = type,
                IsCustom = true
            };
        }
        // Tracking starts after Item is assigned, so HasChanges in Save compares against the
        // freshly loaded or created state.
        TrackChanges(Item);
    }

    private async Task Save()
    {
        // A missing name blocks the write without clearing ShouldSave, so the save stays pending
        // for the next attempt or for OnNavigatedFrom.
        if (string.IsNullOrEmpty(Item?.Name))
        {
            ShowToast("Name is required.");
            return;
        }
        // Nothing was edited: the flag is cleared so that navigating away does not call Save
        // again, and the write is skipped.
        if (!HasChanges(Item))
        {
            ShouldSave = false;
            return;
        }
        Log($"Saving '{Item?.Name}");
        await DataRepository.UpsertAsync<Media, MediaSavedEvent>(Item);
        ShouldSave = false;
    }

    private async Task<bool> CheckForItemDeleted(INavigationParameters parameters)
    {
        return await base.CheckForItemDeleted(parameters,
            async () =>
            {
                await DataRepository.DeleteAsync<Media, MediaDeletedEvent>(Item);
                ShouldSave = false; // Don't save
            },
            async () => await Close());
    }
}
