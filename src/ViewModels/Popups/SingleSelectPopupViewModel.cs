/*
 * A single-choice list popup that reports its outcome through navigation parameters named with a
 * prefix given by the caller. OnNavigatedTo reads the items, the title, the preselected item, the
 * prefix and whether a "new" option is shown. Select, Clear and New set the two outcome flags and
 * navigate back. OnNavigatedFrom then turns those flags into one of three parameters:
 * "-selected-id", "-new" or "-selected-cancel".
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.MultiSelect;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class SingleSelectPopupViewModel : ViewModelBase
{
    /// <summary>
    /// Prepended to every returned key. For example, "rating" yields "rating-selected-id".
    /// </summary>
    public string ReturnPrefix { get; set; }

    /// <summary>
    /// This flag and NewSelected are read in OnNavigatedFrom. If both are false, the caller
    /// receives a cancel.
    /// </summary>
    public bool SelectionMade { get; set; }

    public bool NewSelected { get; set; }

    public SelectItemForList[] Items
    {
        get => GetValue<SelectItemForList[]>();
        set => SetValue(value);
    }

    public object SelectedItem
    {
        get => GetValue<object>();
        set => SetValue(value);
    }

    public bool ShowNew
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public string PopupTitle
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    #region Command Stuff

    public ICommand NewCommand
    {
        get => GetCommand(async () => await New());
    }

    public ICommand ClearCommand
    {
        get => GetCommand(async () => await Clear());
    }

    public ICommand SelectCommand
    {
        get => GetCommand(async () => await Select());
    }
    
    public ICommand ClosePopupCommand
    {
        // Closing leaves both flags false, so the caller is told the popup was cancelled.
        get => GetCommand(async () => await NavigationService.GoBackAsync());
    }
    

    private async Task Clear()
    {
        // Clear is reported as a selection whose id is null, not as a cancel.
        SelectedItem = null;
        await Select();
    }

    private async Task New()
    {
        SelectionMade = false;
        NewSelected = true;
        
        await NavigationService.GoBackAsync();
    }

    public async Task Select()
    {
        SelectionMade = true;
        NewSelected = false;
        
        await NavigationService.GoBackAsync();
    }

    #endregion

    #region Constructor

    public SingleSelectPopupViewModel(INavigationService navigationService) : base(navigationService)
    {
        SelectionMade = false;
        NewSelected = false;
    }

    #endregion
    
    #region Overrides of ViewModelBase

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        ShowNew = GetParameterValue(parameters, "show-new", false);
        ReturnPrefix = GetParameterValue<string>(parameters, "return-prefix");
        Items = GetParameterValue<SelectItemForList[]>(parameters, "items-array");
        // Defaults to "SELECT" and is always upper-cased, so "Choose" becomes "CHOOSE".
        PopupTitle = GetParameterValue(parameters, "title", "SELECT").ToUpperInvariant();
        // A single SelectItemForList is read from the key named "selected-items-array".
        SelectedItem = GetParameterValue<SelectItemForList>(parameters, "selected-items-array");
    }

    public override void OnNavigatedFrom(INavigationParameters parameters)
    {
        // SelectionMade is checked first, so it wins if both flags were ever true.
        if (SelectionMade)
            parameters.Add($"{ReturnPrefix}-selected-id", (SelectedItem as SelectItemForList)?.Id);
        else if (NewSelected)
            parameters.Add($"{ReturnPrefix}-new", true);
        else
            parameters.Add($"{ReturnPrefix}-selected-cancel", true);
    }

    #endregion
}
