/*
 * A counter control whose Value changes through step buttons or a number prompt, and which shows a
 * newest-first history of changes as a FormattedString. Button presses go through UpdateValue,
 * which sums them into TimerChange while a two-second System.Timers.Timer runs. When the timer
 * fires, AddChange writes the summed change into HistoryText through AddToHistory on the main
 * thread. A Value set from outside while the history is empty, such as the first binding or a
 * prompt after the history is cleared, becomes the first entry. RemoveView removes this control's
 * tracker, matched by TrackerId, from the parent layout's item list.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Maui;
using Dradavex.MyBoardGameCollection.Maui.Extensions;
using Dradavex.MyBoardGameCollection.ViewModels;

namespace Dradavex.MyBoardGameCollection.Controls;

using System.Timers;

using global::Controls.UserDialogs.Maui;

using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

using Extensions = Dradavex.MyBoardGameCollection.Maui.Extensions;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TrackingView : ContentView
{
    #region Bindable Properties

    public static readonly BindableProperty TrackerIdProperty = BindableProperty.Create(
        nameof(TrackerId),
        typeof(string),
        typeof(TrackingView),
        null,
        propertyChanged: HandleTrackerIdChanged,
        defaultBindingMode: BindingMode.OneWay
    );

    /// <summary>
    /// Only writes the new value back onto the property; setting a BindableProperty to the value it
    /// already holds raises no further change callback.
    /// </summary>
    private static void HandleTrackerIdChanged(BindableObject bindable, object oldTracker, object newTracker)
    {
        (bindable as TrackingView).TrackerId = (string)newTracker;
    }

    public string TrackerId
    {
        get => (string)GetValue(TrackerIdProperty);
        set => SetValue(TrackerIdProperty, value);
    }

    public static readonly BindableProperty RemoveTrackerCommandProperty = BindableProperty.Create(
        nameof(RemoveTrackerCommand),
        typeof(Action<string>),
        typeof(TrackingView),
        null,
        propertyChanged: HandleRemoveTrackerCommandChanged,
        defaultBindingMode: BindingMode.OneWay
    );

    private static void HandleRemoveTrackerCommandChanged(BindableObject bindable, object oldTracker, object newTracker)
    {
        (bindable as TrackingView).RemoveTrackerCommand = (Action<string>)newTracker;
    }

    public Action<string> RemoveTrackerCommand
    {
        get => (Action<string>)GetValue(RemoveTrackerCommandProperty);
        set => SetValue(RemoveTrackerCommandProperty, value);
    }

    public static readonly BindableProperty ValueProperty = BindableProperty.Create(
        nameof(Value),
        typeof(int),
        typeof(TrackingView),
        null,
        propertyChanged: HandleValueChanged,
        defaultBindingMode: BindingMode.OneWay
    );

    private static void HandleValueChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        var trackingView = bindable as TrackingView;
        trackingView.Value = (int)newvalue;
        // The history is seeded only when it is empty and the change did not come from a step
        // button. For example, a bound start value of 20 shows "+20". Button presses are left to
        // the timer so they are not recorded twice.
        if (trackingView.HistoryText.Spans.Count == 0 && !trackingView.IsButtonUpdate)
        {
            trackingView.AddToHistory(DateTime.Now, trackingView.Value);
        }
    }

    public int Value
    {
        get => (int)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public static readonly BindableProperty ViewTextProperty = BindableProperty.Create(
        nameof(ViewText),
        typeof(string),
        typeof(TrackingView),
        null,
        propertyChanged: HandleViewTextChanged,
        defaultBindingMode: BindingMode.OneWay
    );

    private static void HandleViewTextChanged(BindableObject bindable, object oldText, object newText)
    {
        (bindable as TrackingView).ViewText = (string)newText;
    }

    public string ViewText
    {
        get => (string)GetValue(ViewTextProperty);
        set => SetValue(ViewTextProperty, value);
    }

    public static readonly BindableProperty RotationValueProperty = BindableProperty.Create(
        nameof(RotationValue),
        typeof(double),
        typeof(TrackingView),
        null,
        propertyChanged: HandleRotationValueChanged,
        defaultBindingMode: BindingMode.OneWay
    );

    private static void HandleRotationValueChanged(BindableObject bindable, object oldRotationValue, object newRotationValue)
    {
        (bindable as TrackingView).RotationValue = (double)newRotationValue;
    }

    public double RotationValue
    {
        get => (double)GetValue(RotationValueProperty);
        set => SetValue(RotationValueProperty, value);
    }

    public static readonly BindableProperty HistoryTextProperty = BindableProperty.Create(
        nameof(HistoryText),
        typeof(FormattedString),
        typeof(TrackingView),
        null,
        propertyChanged: HandleHistoryTextChanged,
        defaultBindingMode: BindingMode.OneWay
    );

    private static void HandleHistoryTextChanged(BindableObject bindable, object oldValue, object newValue)
    {
        (bindable as TrackingView).HistoryText = (FormattedString)newValue;
    }

    public FormattedString HistoryText
    {
        get => (FormattedString)GetValue(HistoryTextProperty);
        set => SetValue(HistoryTextProperty, value);
    }

    #endregion

    #region Commands

    /// <summary>
    /// Each getter builds a new Command tied to one fixed step size, so binding to any of them
    /// calls UpdateValue with that amount.
    /// </summary>
    public ICommand RotateCommand => new Command(() => { Rotate(); });
    public ICommand MinusOneCommand => new Command(() => { UpdateValue(-1); });
    public ICommand PlusOneCommand => new Command(() => { UpdateValue(1); });
    public ICommand MinusFiveCommand => new Command(() => { UpdateValue(-5); });
    public ICommand PlusFiveCommand => new Command(() => { UpdateValue(5); });
    public ICommand MinusTenCommand => new Command(() => { UpdateValue(-10); });
    public ICommand PlusTenCommand => new Command(() => { UpdateValue(10); });
    public ICommand AskUserForValueCommand => new Command(async () => { await AskUserForValue(); });
    public ICommand RemoveViewCommand => new Command(() => { RemoveView(); });

    #endregion

    #region Properties

    /// <summary>
    /// TimerChange is the net sum of presses in the current timer window, and TimerStartedOn is the
    /// time of that window's first press.
    /// </summary>
    private int TimerChange { get; set; }
    private bool IsButtonUpdate { get; set; }
    private DateTime TimerStartedOn { get; set; }
    /// <summary>
    /// Interval is 2000 ms. AutoReset is left at its default of true, so AddChange stops the timer
    /// to make each window fire once.
    /// </summary>
    private Timer Timer { get; set; } = new(2000);
    private List<Tuple<DateTime, int>> ChangeHistory { get; set; } = new();

    #endregion

    #region Constructors

    public TrackingView()
    {
        // Required
        InitializeComponent();

        // Binding the control to itself lets its XAML bind to these properties and commands.
        // HistoryText must exist before any Value callback reads its Spans.
        BindingContext = this;
        HistoryText = new FormattedString();

        // Elapsed runs on a thread-pool thread, which is why AddToHistory moves its span edits
        // onto the main thread.
        Timer.Elapsed += (sender, e) => AddChange();
    }

    #endregion

    #region Methods

    private void UpdateValue(int value)
    {
        // A zero step changes nothing and is only added to the window's sum.
        if (value != 0)
        {
            // The flag is true only while Value is set, so HandleValueChanged skips its seeding
            // entry for button changes.
            IsButtonUpdate = true;
            Value += value;
            IsButtonUpdate = false;
        }

        // A new window opens only when the timer is idle. For example, +1, +5 and -1 pressed
        // within the window give TimerChange 5, recorded once as "+5" with the time of the first
        // press.
        if (!Timer.Enabled)
        {
            TimerChange = 0;
            TimerStartedOn = DateTime.Now;
        }

        Timer.Start();

        TimerChange += value;
    }

    private void AddChange()
    {
        // The timer is stopped before recording, so the next press sees it idle and starts a fresh
        // sum and start time.
        Timer.Stop();

        AddToHistory(TimerStartedOn, TimerChange);
        Helper.LogDebug($"******* ******* Change: {TimerChange}");
    }

    private void AddToHistory(DateTime changedOn, int changeValue)
    {
        // A window that nets to zero, such as +5 then -5, leaves no entry.
        if (changeValue == 0)
        {
            return;
        }

        string valueText;
        // Positive changes get an explicit plus sign; negative values already carry a minus from
        // ToString.
        if (changeValue > 0)
        {
            valueText = "+" + changeValue;
        }
        else
        {
            valueText = changeValue.ToString();
        }

        string splitter = "";
        // Whether a separator is needed is decided from the span count at call time, before the
        // queued inserts run.
        if (HistoryText.Spans.Count > 0)
        {
            splitter = ", ";
        }

        // Both spans are inserted at index 0, separator first and value second, so the value ends
        // up in front of its separator. For example, a history of "+5" followed by a -3 change
        // becomes "-3, +5".
        Device.BeginInvokeOnMainThread(() =>
                                       {
                                           if (!string.IsNullOrEmpty(splitter))
                                           {
                                               HistoryText.Spans.Insert(0,
                                                                        new Span
                                                                        {
                                                                            Text = splitter,
                                                                            TextColor = Colors.Gray
                                                                        }
                                                                       );
                                           }

                                           HistoryText.Spans.Insert(0,
                                                                    new Span
                                                                    {
                                                                        Text = valueText,
                                                                        FontAttributes = FontAttributes.Bold
                                                                    }
                                                                   );
                                       }
                                      );
    }

    private void Rotate()
    {
        // Any non-zero rotation, not only 180, goes back to 0.
        if (RotationValue == 0)
        {
            RotationValue = 180;
        }
        else
        {
            RotationValue = 0;
        }
    }

    private async Task AskUserForValue()
    {
        var result = await UserDialogs.Instance.PromptAsync(inputType: Extensions.InputType.Number, text: Value.ToString());
        // Cancelling, leaving the box empty, or entering text that is not an integer leaves both
        // Value and the history unchanged.
        if (result.Ok && !string.IsNullOrEmpty(result.Text))
        {
            if (int.TryParse(result.Text, out int value))
            {
                // Clearing first lets HandleValueChanged see an empty history and record the
                // entered number as the new first entry. If the number equals the current Value,
                // no change callback runs and the history stays empty.
                HistoryText.Spans.Clear();
                Value = value;
            }
        }
    }

    private void RemoveView()
    {
        // Removal happens only when the direct parent is a BindableFlexLayout; otherwise the call
        // does nothing.
        var layout = Parent as BindableFlexLayout;
        if (layout != null)
        {
            ThreadHelper.RunOnUiThread(() =>
                                       {
                                           var trackers = (ObservableCollection<Tracker>)layout.ItemsSource;
                                           // The scan runs from the end and removes just the first
                                           // matching tracker it meets.
                                           for (int i = trackers.Count - 1; i >= 0; i--)
                                           {
                                               if (trackers[i].TrackerId == TrackerId)
                                               {
                                                   // An exception from the removal is swallowed, and
                                                   // the loop still stops and the ItemsSource reset
                                                   // below still runs.
                                                   try
                                                   {
                                                       trackers.RemoveAt(i);
                                                   }
                                                   catch
                                                   {
                                                   }

                                                   break;
                                               }
                                           }

                                           // Setting ItemsSource to null and then back to the same
                                           // collection makes the layout rebuild its children from
                                           // the updated list.
                                           layout.ItemsSource = null;
                                           layout.ItemsSource = trackers;
                                       }
                                      );
        }
    }

    #endregion
}
