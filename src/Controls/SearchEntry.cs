/*
 * Turns typing into a delayed ReturnCommand: the first text change starts a one-shot timer that
 * runs the command on the main thread.
 */
namespace Dradavex.MyBoardGameCollection.Controls;

public class SearchEntry : Entry, IDisposable {
    private bool _waitStarted;

    public int WaitPeriod { get; set; } = 500;

    public SearchEntry () {
        TextChanged += SearchBox_TextChanged;
    }

    #region IDisposable Support
    public void Dispose () {
        TextChanged -= SearchBox_TextChanged;
    }
    #endregion


    private void SearchBox_TextChanged (object sender, TextChangedEventArgs e) {
        StartSearchTimer();
    }

    private void StopSearchTimer () {
    }

    private void StartSearchTimer () {
        // Changes during a pending wait are dropped, so the command fires WaitPeriod after the
        // first change, e.g. at 500 ms even while typing continues.
        if (_waitStarted) return;
        StopSearchTimer();

        _waitStarted = true;
        Device.StartTimer(TimeSpan.FromMilliseconds(WaitPeriod), () => {
            Device.BeginInvokeOnMainThread(() => {
                ReturnCommand?.Execute(null);
            });

            _waitStarted = false;
            // Returning false stops the timer from repeating.
            return false;
        });
    }
}
