/*
 * Counter for a single tracker. The step commands pass a signed amount to UpdateValue, which
 * changes Value and starts a 3-second timer. Amounts applied while that timer runs are summed in
 * TimerChange. When the timer elapses, AddChange stops it and appends the start time and the net
 * amount to ChangeHistory. Rotate flips the view between 0 and 180 degrees. AskUserForValue sets
 * Value directly. RemoveView publishes a RemoveTrackerEvent that carries TrackerId.
 */
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui.Extensions;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.Controls
{
    public class TrackingViewModel : ViewModelBase
    {
        #region Commands

        public System.Windows.Input.ICommand RotateCommand => new Microsoft.Maui.Controls.Command(() => { Rotate(); });
        public System.Windows.Input.ICommand MinusOneCommand => new Microsoft.Maui.Controls.Command(() => { UpdateValue(-1); });
        public System.Windows.Input.ICommand PlusOneCommand => new Microsoft.Maui.Controls.Command(() => { UpdateValue(1); });
        public System.Windows.Input.ICommand MinusFiveCommand => new Microsoft.Maui.Controls.Command(() => { UpdateValue(-5); });
        public System.Windows.Input.ICommand PlusFiveCommand => new Microsoft.Maui.Controls.Command(() => { UpdateValue(5); });
        public System.Windows.Input.ICommand MinusTenCommand => new Microsoft.Maui.Controls.Command(() => { UpdateValue(-10); });
        public System.Windows.Input.ICommand PlusTenCommand => new Microsoft.Maui.Controls.Command(() => { UpdateValue(10); });

        public System.Windows.Input.ICommand AskUserForValueCommand => new Microsoft.Maui.Controls.Command(async () => { await AskUserForValue(); });

        public System.Windows.Input.ICommand RemoveViewCommand => new Microsoft.Maui.Controls.Command(() => { RemoveView(); });

        #endregion

        #region Properties

        public string TrackerId { get => GetValue<string>(); set => SetValue(value); }
        public int Value { get => GetValue<int>(); set => SetValue(value); }
        public string ViewText { get => GetValue<string>(); set => SetValue(value); }
        public double RotationValue { get => GetValue<double>(); set => SetValue(value); }
        public Microsoft.Maui.Controls.FormattedString HistoryText { get => GetValue<Microsoft.Maui.Controls.FormattedString>(); set => SetValue(value); }

        private System.Timers.Timer Timer { get; set; } = new System.Timers.Timer(3000);
        private List<Tuple<DateTime, int>> ChangeHistory { get; set; } = new List<Tuple<DateTime, int>>();
        private int TimerChange { get; set; }
        private DateTime TimerStartedOn { get; set; }

        #endregion

        /// <summary>
        /// Passes null to the base constructor; the timer callback is wired here just as in the
        /// full constructor.
        /// </summary>
        public TrackingViewModel() : base(null)
        {
            Timer.Elapsed += (sender, e) => { AddChange(); };
        }
        public TrackingViewModel(INavigationService navigationService, IEventAggregator eventAggregator, global::Controls.UserDialogs.Maui.IUserDialogs userDialogs) : base(navigationService, eventAggregator, userDialogs)
        {
            Timer.Elapsed += (object? sender, System.Timers.ElapsedEventArgs e) => { AddChange(); };
        }

        /// <summary>
        /// Example: +5 then -1 before the timer elapses raise Value by 4 and later record a single
        /// entry of 4 with the time of the +5. A zero amount changes nothing but still starts the
        /// timer.
        /// </summary>
        private void UpdateValue(int value)
        {
            if (value != 0)
            {
                Value += value;
            }

            // Totals reset only when no window is open, so clicks made during a running window
            // merge into one history entry.
            if (!Timer.Enabled)
            {
                TimerChange = 0;
                TimerStartedOn = DateTime.Now;
            }
            Timer.Start();
            TimerChange += value;
        }

        /// <summary>
        /// Runs on the timer's Elapsed event, not on the thread that called UpdateValue.
        /// </summary>
        private void AddChange()
        {
            // Stopping is required because System.Timers.Timer repeats by default; otherwise the
            // same total would be appended every 3 seconds. Stopping also lets the next
            // UpdateValue open a new window.
            Timer.Stop();
            ChangeHistory.Add(new Tuple<DateTime, int>(TimerStartedOn, TimerChange));

            Helper.LogDebug($"******* ******* Change: {TimerChange}");
        }

        private void Rotate()
        {
            if (RotationValue == 0)
            {
                RotationValue = 180;
            }
            else
            {
                RotationValue = 0;
            }
        }

        /// <summary>
        /// A value typed by the user replaces Value without passing through UpdateValue, so it is
        /// not added to ChangeHistory.
        /// </summary>
        private async Task AskUserForValue()
        {
            var result = await UserDialogs.PromptAsync(null,
                text: Value.ToString(),
                inputType: Maui.Extensions.InputType.Number);

            // Input that is cancelled, empty or not a valid int leaves Value unchanged.
            if (result.Ok && !string.IsNullOrEmpty(result.Text) && int.TryParse(result.Text, out int newValue))
            {
                Value = newValue;
            }
        }

        private void RemoveView()
        {
            PublishEvent<RemoveTrackerEvent, string>(TrackerId);
        }
    }
}
