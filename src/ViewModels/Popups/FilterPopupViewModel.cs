/*
 * Edits a board game filter in a popup and returns a copy of it to the calling page. On the first
 * navigation the filter and the collection list come in as parameters. The tag, mechanic and
 * category commands load a choice list, keep it in a field, and open a multi-select popup with the
 * current selection. When that popup returns, OnNavigatedTo runs again and the Check method with
 * the matching prefix hands the kept list and an Id selector to a shared helper, which writes the
 * selection into Filter and returns true. Apply closes the popup with a clone of the filter under
 * "filter".
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.System;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Objects;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.CollectionList;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class FilterPopupViewModel : ViewModelBase
{
    /// <summary>
    /// Kept from the last select command so the returning selection can be matched against the same
    /// list; null until that command runs.
    /// </summary>
    private List<Tag> _tags;
    private List<Mechanic> _mechanics;
    private List<Category> _categories;

    public string Title
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public List<CollectionForList> Collections
    {
        get => GetValue<List<CollectionForList>>();
        set => SetValue(value);
    }

    public BoardGameFilter Filter
    {
        get => GetValue<BoardGameFilter>();
        set => SetValue(value);
    }

    private DataRepository DataRepository { get; }

    public ICommand ToggleUseNumberOfPlayersExactCommand => GetCommand(ToggleUseNumberOfPlayersExact, "ToggleUseNumberOfPlayersExactCommand");

    public ICommand ClearCommand => GetCommand(Clear, "ClearCommand");

    public ICommand ApplyCommand => GetCommand(async () => { await Apply(); }, "ApplyCommand");

    public ICommand SelectTagsCommand => GetCommand(async () =>
    {
        // All stored tags are offered, while mechanics and categories are limited to those used by
        // stored board games.
        var items = await DataRepository.GetAsync<Tag>();

        await this.ShowMultiSelectPopup(
            _tags = items,
            getId: x => x.Id,
            getName: x => x.Name,
            selectedItems: Filter.Tags,
            prefix: "tags");
    },  "SelectTagsCommand");

    public ICommand SelectMechanicsCommand => GetCommand(async () =>
    {
        var items = await DataRepository.GetMechanicsUsedInBoardGames();
        await this.ShowMultiSelectPopup(
            _mechanics = items,
            getId: x => x.Id,
            getName: x => x.Name,
            selectedItems: Filter.Mechanics,
            prefix: "mechanics");
    }, "SelectMechanicsCommand");

    public ICommand SelectCategoriesCommand => GetCommand(async () =>
    {
        var items = await DataRepository.GetCategoriesUsedInBoardGames();
        await this.ShowMultiSelectPopup(
            _categories = items,
            getId: x => x.Id,
            getName: x => x.Name,
            selectedItems: Filter.Categories,
            prefix: "categories");
    }, "SelectCategoriesCommand");

    public ICommand ClosePopupCommand => GetCommand(async () => { await NavigationService.GoBackAsync(); }, "ClosePopupCommand");

    public FilterPopupViewModel(INavigationService navigationService, DataRepository dataRepository) : base(navigationService)
    {
        DataRepository = dataRepository;
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        // A returning multi-select result is handled here and ends the method, so Title,
        // Collections and Filter are not reset from parameters that lack them.
        if (CheckForSelectedTagsUpdated(parameters))
            return;

        if (CheckForSelectedMechanicsUpdated(parameters))
            return;

        if (CheckForSelectedCategoriesUpdated(parameters))
            return;

        Title = "FILTER";
        // Defaults supply an empty collection list and a new filter when the caller passes none.
        Collections = GetParameterValue(parameters, "collections", new List<CollectionForList>());
        Filter = GetParameterValue(parameters, "filter", new BoardGameFilter());
    }

    /// <summary>
    /// Flips the flag each time the command runs.
    /// </summary>
    private void ToggleUseNumberOfPlayersExact() => Filter.UseNumberOfPlayersExact = !Filter.UseNumberOfPlayersExact;

    private bool CheckForSelectedTagsUpdated(INavigationParameters parameters)
    {
        return this.CheckForMultSelectUpdated(
            parameters: parameters,
            prefix: "tags",
            items: _tags,
            getId: x => x.Id,
            onResult: items => Filter.Tags = items);
    }

    private bool CheckForSelectedMechanicsUpdated(INavigationParameters parameters)
    {
        return this.CheckForMultSelectUpdated(
            parameters: parameters,
            prefix: "mechanics",
            items: _mechanics,
            getId: x => x.Id,
            onResult: items => Filter.Mechanics = items);
    }

    private bool CheckForSelectedCategoriesUpdated(INavigationParameters parameters)
    {
        return this.CheckForMultSelectUpdated(
            parameters: parameters,
            prefix: "categories",
            items: _categories,
            getId: x => x.Id,
            onResult: items => Filter.Categories = items);
    }

    private void Clear()
    {
        // Clear changes the filter in place, so the change notice is raised by hand for bindings
        // to read the new values.
        Filter?.Clear();
        RaisePropertyChanged(nameof(Filter));
    }

    private async Task Apply()
    {
        // The clone goes back under the "filter" key, not the object this popup edits; a null
        // filter sends null.
        var parameters = new NavigationParameters
        {
            { "filter", Filter?.Clone() }
        };

        await NavigationService.GoBackAsync(parameters);
    }
}
