/*
 * Runs a general multi-select popup whose caller supplies the items, the preselected items, a
 * title and a return prefix as navigation parameters. The commands only set the SelectionMade and
 * NewSelected flags and navigate back. OnNavigatedFrom then turns those flags into exactly one
 * result parameter keyed by the prefix. A selection returns the chosen ids as a string array, New
 * returns a flag asking the caller to create an item, and any other exit reports a cancel.
 */
using System.Collections.ObjectModel;
using Dradavex.MyBoardGameCollection.ViewModels.MultiSelect;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class MultiSelectPopupViewModel : ViewModelBase
{
    /// <summary>
    /// Prepended to every result key; for example, the prefix "tags" gives
    /// "tags-selected-id-array", "tags-new" or "tags-selected-cancel".
    /// </summary>
    public string? ReturnPrefix { get; set; }

    public bool SelectionMade { get; set; }
    public bool NewSelected { get; set; }

    public SelectItemForList[]? Items
    {
        get => GetValue<SelectItemForList[]?>();
        set => SetValue(value);
    }

    /// <summary>
    /// OnNavigatedFrom casts each entry back to SelectItemForList, so any other object added here
    /// makes that cast throw.
    /// </summary>
    public ObservableCollection<object> SelectedItems
    {
        get => GetValue<ObservableCollection<object>?>();
        set => SetValue(value);
    }

    public bool ShowNew
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public string PopupTitle
    {
        get => GetValue<string>(nameof(PopupTitle));
        set => SetValue(value, nameof(PopupTitle));
    }

    public ICommand NewCommand => GetCommand(async () => await New());
    public ICommand ClearCommand => GetCommand(async () => await Clear());
    public ICommand SelectCommand => GetCommand(async () => await Select());
    public ICommand ClosePopupCommand => GetCommand(async () => await NavigationService.GoBackAsync());

    private async Task Clear()
    {
        ThreadHelper.RunOnUiThread(() => SelectedItems.Clear());
        // Clear returns through Select, so the caller receives an id array rather than a cancel.
        await Select();
    }

    private async Task New()
    {
        // Both flags are set explicitly, because OnNavigatedFrom checks SelectionMade before
        // NewSelected.
        SelectionMade = false;
        NewSelected = true;
        await NavigationService.GoBackAsync();
    }

    private async Task Select()
    {
        SelectionMade = true;
        NewSelected = false;
        await NavigationService.GoBackAsync();
    }

    public MultiSelectPopupViewModel(INavigationService navigationService)
        : base(navigationService)
    {
        // Both flags start false, so leaving through ClosePopupCommand reports a cancel.
        SelectionMade = false;
        NewSelected = false;
        SelectedItems = new ObservableCollection<object>();
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        ShowNew = GetParameterValue<bool>(parameters, "show-new");
        ReturnPrefix = GetParameterValue<string?>(parameters, "return-prefix");
        Items = GetParameterValue<SelectItemForList[]?>(parameters, "items-array");
        PopupTitle = GetParameterValue(parameters, "title", "SELECT ITEMS").ToUpperInvariant();
        var selectedItems = GetParameterValue<SelectItemForList[]?>(parameters, "selected-items-array");
        // The preselected items are added into the collection created in the constructor rather
        // than assigning a new one, and this runs on the UI thread.
        ThreadHelper.RunOnUiThread(() => SelectedItems.AddRange(selectedItems));
    }

    public override void OnNavigatedFrom(INavigationParameters parameters)
    {
        if (SelectionMade)
        {
            // Ids are converted with ToString, so the caller receives strings whatever type Id
            // has.
            parameters.Add($"{ReturnPrefix}-selected-id-array", SelectedItems
                .Select(x => ((SelectItemForList)x).Id.ToString())
                .ToArray());
            return;
        }
        if (NewSelected)
        {
            parameters.Add($"{ReturnPrefix}-new", true);
            return;
        }
        // Reached when neither flag is set, for example through the close button.
        parameters.Add($"{ReturnPrefix}-selected-cancel", true);
    }
}
