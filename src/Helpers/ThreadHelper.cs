/*
 * Runs actions on the thread pool or the UI thread, optionally after a delay, and reports any
 * exception they throw to AnalyticsHelper with the given context instead of letting it escape. A
 * non-zero delay goes through RunAfter, whose one-shot timer calls the same method again with a
 * delay of 0. PendingTimers keeps each such timer referenced until it fires.
 */
using System.Runtime.CompilerServices;

namespace Dradavex.MyBoardGameCollection.Helpers;

public static class ThreadHelper
{
    /// <summary>
    /// Shared by all callers and timer threads, so every access is under a lock on the set itself.
    /// </summary>
    private static readonly HashSet<Timer> PendingTimers = new();

    public static void RunOnBackground(Action onRun, string context = "", int delayInMs = 0,
        [CallerMemberName] string callingMember = "",
        [CallerFilePath] string callingFile = "",
        [CallerLineNumber] int callingLine = -1)
    {
        if (delayInMs == 0)
        {
            // Only work started on the main thread is moved to the pool; from any other thread the
            // action runs inline. So with delayInMs 500 the timer callback calls back in off the
            // main thread, and the action runs directly on the timer's pool thread.
            if (MainThread.IsMainThread)
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        onRun();
                    }
                    catch (Exception err)
                    {
                        AnalyticsHelper.SendCrash(err, new Dictionary<string, string>{{"Context", context}});
                    }
                });
            else try
                {
                    onRun();
                }
                catch (Exception err)
                {
                    AnalyticsHelper.SendCrash(err, new Dictionary<string, string> { { "Context", context } });
                }
        }
        else
        {
            // The one-shot timer waits delayInMs and then calls back in with a delay of 0.
            RunAfter(delayInMs, () => RunOnBackground(onRun, context, 0, callingMember, callingFile, callingLine));
        }
    }

    public static void RunOnBackground(Func<Task> onRun, string context = "", int delayInMs = 0,
        [CallerMemberName] string callingMember = "",
        [CallerFilePath] string callingFile = "",
        [CallerLineNumber] int callingLine = -1)
    {
        // Unlike the Action overload, this one always queues to the pool, and the await keeps
        // exceptions from later in the task inside the catch.
        if (delayInMs == 0)
            ThreadPool.QueueUserWorkItem(async _ =>
            {
                try
                {
                    await onRun();
                }
                catch (Exception err)
                {
                    AnalyticsHelper.SendCrash(err, new Dictionary<string, string>{{"Context", context}});
                }
            });
        else
            RunAfter(delayInMs, () => RunOnBackground(onRun, context, 0, callingMember, callingFile, callingLine));
    }

    public static void RunOnUiThread(Action runOnUiThread, string context = "", int delayInMs = 0,
        [CallerMemberName] string callingMember = "",
        [CallerFilePath] string callingFile = "",
        [CallerLineNumber] int callingLine = -1)
    {
        if (delayInMs == 0)
        {
            // On the main thread the action runs synchronously before this method returns;
            // otherwise it is posted and runs later.
            if (MainThread.IsMainThread)
            {
                try
                {
                    runOnUiThread();
                }
                catch (Exception err)
                {
                    AnalyticsHelper.SendCrash(err, new Dictionary<string, string>{{"Context", context}});
                }
            }
            else
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        runOnUiThread();
                    }
                    catch (Exception err)
                    {
                        AnalyticsHelper.SendCrash(err, new Dictionary<string, string>{{"Context", context}});
                    }
                });
        }
        else
        {
            RunAfter(delayInMs, () => RunOnUiThread(runOnUiThread, context, 0, callingMember, callingFile, callingLine));
        }
    }

    public static void RunOnUiThread(Func<Task> runOnUiThread, string context = "", int delayInMs = 0,
        [CallerMemberName] string callingMember = "",
        [CallerFilePath] string callingFile = "",
        [CallerLineNumber] int callingLine = -1)
    {
        // This overload always posts, even when it is called on the main thread.
        if (delayInMs == 0)
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    runOnUiThread();
                }
                catch (Exception err)
                {
                    AnalyticsHelper.SendCrash(err, new Dictionary<string, string>{{"Context", context}});
                }
            });
        else
            RunAfter(delayInMs, () => RunOnUiThread(runOnUiThread, context, 0, callingMember, callingFile, callingLine));
    }

    public static async Task RunOnUiThreadAsync(Action runOnUiThread)
    {
        // There is no catch here, so an exception from the action surfaces to whoever awaits this
        // task.
        await MainThread.InvokeOnMainThreadAsync(runOnUiThread);
    }

    /// <summary>
    /// Runs onFire once after delayInMs. The timer is held until it fires, so it cannot be
    /// collected before that.
    /// </summary>
    private static void RunAfter(int delayInMs, Action onFire)
    {
        // The single-argument Timer constructor passes the timer itself as state and starts with
        // an infinite due time, so it does not fire until the Change call below.
        var timer = new Timer(state =>
        {
            var firedTimer = (Timer)state!;
            lock (PendingTimers) PendingTimers.Remove(firedTimer);
            firedTimer.Dispose();
            // onFire runs on a pool thread after the timer has been removed and disposed.
            onFire();
        });
        // The timer is added before Change starts it, so even a delay of 0 cannot fire and remove
        // the timer before it is in the set.
        lock (PendingTimers) PendingTimers.Add(timer);
        timer.Change(delayInMs, Timeout.Infinite);
    }
}
