/*
 * Loads play-session statistics from DataRepository on navigation and presents them as one
 * HTML-formatted sentence for a popup. MainText is rebuilt from Data on every read, so the Data
 * setter raises its change.
 */
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Data.Objects;
using Dradavex.MyBoardGameCollection.Maui;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class StatisticsPopupViewModel : ViewModelBase
{
    #region Properties

    private DataRepository DataRepository { get; }

    public ICommand ClosePopupCommand
    {
        get => GetCommand(async () => await NavigationService.GoBackAsync());
    }

    public StatisticsData Data
    {
        get => GetValue<StatisticsData>();
        set
        {
            SetValue(value);
            RaisePropertyChanged(nameof(MainText));
        }
    }

    /// <summary>
    /// Returns null until the statistics have loaded. The format's placeholders are filled in
    /// order: unique games, games played, hours and minutes, each wrapped in white bold markup.
    /// </summary>
    public string MainText
    {
        get
        {
            if (Data == null)
                return null;
            
            return string.Format(AppResources.StatisticsMainText, WrapInColor(Data.UniqueGamesPlayed), 
                WrapInColor(Data.GamesPlayed), WrapInColor(Data.TimePlayedHours), WrapInColor(Data.TimePlayedMinutes));
        }
    }

    #endregion

    #region Constructor

    public StatisticsPopupViewModel(INavigationService navigationService, DataRepository dataRepository) 
        : base(navigationService)
    {
        DataRepository = dataRepository;
    }

    #endregion
    
    #region Overrides of ViewModelBase

    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        base.OnNavigatedTo(parameters);
        
        // This runs after navigation completes, so MainText stays null until the query returns.
        Data = await DataRepository.GetPlaySessionStatisticsAsync();
    }

    #endregion

    #region Private Methods

    private string WrapInColor(int i)
    {
        // For example, 12 becomes <strong style="color:white">12</strong>.
        return WrapInColor(i.ToString());
    }
    
    private string WrapInColor(string s)
    {
        return @"<strong style=""color:white"">" + s + @"</strong>";
    }

    #endregion

}
