/*
 * Keeps health point or resource counters across visits: the list is read from
 * AppSettings.TrackingViewJson on arrival and written back as JSON on leaving. Having more than
 * two trackers depends on App.RewardTracker granting a premium action, both on load and on add.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Newtonsoft.Json;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Maui;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Controls.UserDialogs.Maui;

namespace Dradavex.MyBoardGameCollection.ViewModels;

public class Tracker
{
    /// <summary>
    /// Each new tracker gets a fresh GUID string; Newtonsoft sets this property from the stored
    /// JSON, so a loaded tracker keeps its saved id.
    /// </summary>
    public string TrackerId { get; set; } = Guid.NewGuid().ToString();
    public int Value { get; set; }
    public int Rotation { get; set; } 
    public string TrackerName { get; set; } 
}

public class ToolHealthTrackerViewModel : ViewModelBase
{
    public ObservableCollection<Tracker> TrackingItems
    {
        get =>  GetValue<ObservableCollection<Tracker>>();
        set => SetValue(value);
    }

    public ICommand AddCommand => GetCommand(Add);

    public ToolHealthTrackerViewModel(INavigationService navigationService, IEventAggregator eventAggregator, IUserDialogs userDialogs) : base(navigationService, eventAggregator, userDialogs)
    {
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        base.OnNavigatedTo(parameters);
        // A non-empty list already in memory is kept as is and not reloaded from settings.
        if (TrackingItems != null && TrackingItems.Count > 0) { return; }
        var trackingViewJson = AppSettings.TrackingViewJson;
        if (trackingViewJson != null)
        {
            TrackingItems = JsonConvert.DeserializeObject<ObservableCollection<Tracker>>(trackingViewJson);

            // When the premium action is not granted, trackers are removed from the end until two
            // remain; for example, five stored trackers keep the first two.
            if(TrackingItems is { Count: > 2 } && !App.RewardTracker.DoPremiumAction(Objects.Enumerations.PremiumActions.TrackingViewMoreThenTwo, NavigationService))
            {
                while (TrackingItems.Count > 2)
                {
                    ThreadHelper.RunOnUiThread(()=> TrackingItems.RemoveAt(TrackingItems.Count-1));
                }
            }
        }
        

        // With no stored data, or data that yields no trackers, the page starts with one tracker
        // at value 50.
        if (TrackingItems == null || TrackingItems.Count == 0)
        {
            TrackingItems = new ObservableCollection<Tracker>{new() { Value = 50 }};
        }
    }

    public override void OnNavigatedFrom(INavigationParameters parameters)
    {
        base.OnNavigatedFrom(parameters);
        AppSettings.TrackingViewJson = JsonConvert.SerializeObject(TrackingItems);
    }

    private void Add()
    {
        ThreadHelper.RunOnUiThread(() =>
        {
            // The first two trackers are added freely; a third or later one is added only by the
            // callback passed to DoPremiumAction.
            if (TrackingItems.Count < 2)
            {
                TrackingItems.Add(new Tracker());
            }
            else
            {
                App.RewardTracker.DoPremiumAction(Objects.Enumerations.PremiumActions.TrackingViewMoreThenTwo, NavigationService, () => TrackingItems.Add(new Tracker()));
            }
        });
    }
}
