/*
 * Shows a fixed list of tools and opens the page for the chosen one. The entries are built once
 * per view model with translated texts, and GetItems returns that same sequence. A refresh on
 * navigation happens only while Items is null or empty.
 */
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Interfaces;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Objects.Enumerations;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;
using Dradavex.MyBoardGameCollection.ViewModels.ToolList;
using Controls.UserDialogs.Maui;

namespace Dradavex.MyBoardGameCollection.ViewModels;

public class ToolListViewModel : ListViewModel<ToolForList>, ITitle
{
    protected override bool RefreshOnNavigatedTo => Items == null || Items.Count == 0;

    public string Title => AppResources.Tools;
    public Action<string>? OnTitleUpdated { get; set; }

    /// <summary>
    /// Two entries in display order: dice first, then the health point or resource tracker.
    /// </summary>
    private IEnumerable<ToolForList> _items = [
        new(){ Type = ToolForList.Types.Dice, Name = Helper.GetTranslationText("Dice"), Description = Helper.GetTranslationText("DiceDescription") },
        new(){ Type = ToolForList.Types.HealthPointOrResourceTracker, Name = Helper.GetTranslationText("HealthPointResourceTrackerName"), Description = Helper.GetTranslationText("HealthPointResourceTrackerDescription")},
    ];

    public ToolListViewModel(INavigationService navigationService, IEventAggregator? eventAggregator = null,
        IUserDialogs? userDialog = null) : base(navigationService, eventAggregator, userDialog)
    {
    }
    
    protected override Task<IEnumerable<ToolForList>> GetItems()
    {
        return Task.FromResult(_items);
    }

    protected override async Task OnItemSelected(ToolForList? item = null)
    {
        // When called without an argument, the current SelectedItem is used; when both are null,
        // nothing happens and the selection is left alone.
        item ??= SelectedItem;

        if (item == null)
            return;
        
        switch (item.Type)
        {
            case ToolForList.Types.HealthPointOrResourceTracker:
                await NavigateToAsync(Pages.ToolHealthTracker);
                break;
            case ToolForList.Types.Dice:
                await NavigateToAsync(Pages.ToolDice);
                break;
        }

        // Reached after the awaited navigation, and also for a Type with no matching case, so the
        // selection is cleared either way.
        SelectedItem = null;
    }
}
