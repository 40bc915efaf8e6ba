/*
 * Edits a SearchOptions filter inside a popup and hands the result back to the opener as a
 * serialized string. On the first navigation, OnNavigatedTo deserializes the options passed under
 * PopupParams.SearchFilter.Options and keeps the original string. The mechanics, categories and
 * types commands load their rows from DataRepository, cache them and open a multi-select popup
 * under a key. When that popup returns, OnNavigatedTo runs again and the check for that key stores
 * the chosen items into SearchOptions through a setter lambda. Apply serializes the current
 * options and passes them back only if they differ from the original string.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Maui;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.System;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGamesSearch;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class SearchFilterPopupViewModel : ViewModelBase
{
    /// <summary>
    /// Rows from the last multi-select popup of each kind, kept so they can be passed to
    /// CheckForMultSelectUpdated when that popup returns.
    /// </summary>
    private List<Mechanic> _mechanics;
    private List<Category> _categories;
    private List<GameType> _types;

    /// <summary>
    /// The options string exactly as received, compared against the serialized current options in
    /// Apply.
    /// </summary>
    private string _originalData;
    
    public string Title
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
        
    public DataRepository DataRepository { get; }
    
    public SearchOptions SearchOptions
    {
        get => GetValue<SearchOptions>();
        set
        {
            SetValue(value);
            
            // ShowClearButton is derived from SearchOptions, so replacing the instance must also
            // announce its change.
            RaisePropertyChanged(nameof(ShowClearButton));
        }
    }
    
    /// <summary>
    /// False while SearchOptions is null.
    /// </summary>
    public bool ShowClearButton => SearchOptions?.HasAdvancedSearch ?? false;

    #region Commands

    public ICommand SelectMechanicsCommand { get => GetCommand(async () =>
    {
        var rows = await DataRepository.GetAsync<Mechanic>();

        // The assignment both caches the rows and passes them to the popup, and the "mechanics"
        // key must match the one CheckForSelectedMechanicsUpdated looks for.
        await ShowMultiSelectPopup(_mechanics = rows, x => x.Id, x => x.Name,
            SearchOptions.Mechanics, "mechanics");
    }); }
        
    public ICommand SelectCategoriesCommand { get => GetCommand(async () =>
    {
        var rows = await DataRepository.GetAsync<Category>();

        await ShowMultiSelectPopup(_categories = rows, x => x.Id, x => x.Name,
            SearchOptions.Categories, "categories");
    }); }
        
    public ICommand SelectTypesCommand { get => GetCommand(async () =>
    {
        var rows = await DataRepository.GetAsync<GameType>();

        await ShowMultiSelectPopup(_types = rows, x => x.Id, x => x.Name,
            SearchOptions.Types, "types");
    }); }

    public ICommand ClearCommand => GetCommand(Clear);

    public ICommand ApplyCommand => GetCommand(async () =>
    {
        await Apply();
    });

    public ICommand ClosePopupCommand => GetCommand(async () =>
    {
        await NavigationService.GoBackAsync();
    });
    
    #endregion

    #region Constructor

    public SearchFilterPopupViewModel(INavigationService navigationService, DataRepository dataRepository) : base(navigationService)
    {
        DataRepository = dataRepository;
        // Starts with empty options so the commands and ShowClearButton have an instance before
        // navigation supplies one.
        SearchOptions = new SearchOptions();
    }

    #endregion

    #region Private Methods

    private  bool CheckForSelectedMechanicsUpdated(INavigationParameters parameters)
    {
        return CheckForMultSelectUpdated(parameters, "mechanics", _mechanics, 
            x => x.Id, 
            items => SearchOptions.Mechanics = items);
    }

    private  bool CheckForSelectedCategoriesUpdated(INavigationParameters parameters)
    {
        return CheckForMultSelectUpdated(parameters, "categories", _categories, 
            x => x.Id, 
            items => SearchOptions.Categories = items);
    }

    private  bool CheckForSelectedTypesUpdated(INavigationParameters parameters)
    {
        return CheckForMultSelectUpdated(parameters, "types", _types, 
            x => x.Id, 
            items => SearchOptions.Types = items);
    }

    #endregion
    
    #region Overrides of ViewModelBase

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        Title = $"FILTER";
        
        // A multi-select result ends the method early and leaves the edited SearchOptions as they
        // are. Only when no such result is present are the passed-in options read.
        if (CheckForSelectedMechanicsUpdated(parameters))
            return;
            
        if (CheckForSelectedCategoriesUpdated(parameters))
            return;

        if (CheckForSelectedTypesUpdated(parameters))
            return;

        if (HasParameterValue(parameters, PopupParams.SearchFilter.Options, out string searchData))
        {
            _originalData = searchData;
            // When the parameter is absent, SearchOptions keeps its current value.
            SearchOptions = _originalData.ToObject<SearchOptions>();
        }

        // Covers deserialization yielding null, so later commands always have an instance.
        if (SearchOptions == null)
            SearchOptions = new SearchOptions();
    }

    #endregion
    
    private void Clear()
    {
        // Clears the existing instance in place, so the view keeps the same object.
        SearchOptions.Clear();
    }

    private async Task Apply()
    {
        // The comparison is by serialized text. If a user changes a filter and then reverts it,
        // the strings match and the popup closes without parameters. With no original string, any
        // result is passed back.
        var data = Helper.ToString(SearchOptions);

        if (data != _originalData)
            await Close(new NavigationParameters { { PopupParams.SearchFilter.Options, data } });
        else
            await Close();
    }
}
