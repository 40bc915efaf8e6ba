// Stands in for the phone itself: its UI thread (the MAUI dispatcher and MainThread), its data folder, its language and
// Android's launch of the app. Phone.Install puts the phone's services in place before App is touched.
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Dispatching;

namespace Android.StandIn;

public static class Phone
{
    /// <summary>Names the environment variable that chooses the data folder (default ./appdata).</summary>
    public const string DataFolderVariable = "PHONE_DATA_DIR";

    public static UiThread UiThread { get; private set; }

    /// <summary>The app's private data folder; FileSystem's app-data and cache folders lie under it.</summary>
    public static string DataFolder { get; private set; }

    /// <summary>
    /// Installs the phone's services through MAUI's own hooks: the UI thread as dispatcher and main thread
    /// (once per process), and the Essentials over the data folder (given, else from the environment
    /// variable, else ./appdata). Call again to start over on another data folder.
    /// </summary>
    public static void Install(string dataFolder = null)
    {
        DataFolder = Path.GetFullPath(dataFolder ?? Environment.GetEnvironmentVariable(DataFolderVariable) ?? "appdata");
        Directory.CreateDirectory(DataFolder);
        if (UiThread == null)
        {
            UiThread = new UiThread();
            DispatcherProvider.SetCurrent(UiThread);
            Hook(typeof(MainThread), "SetCustomImplementation",
                (Func<bool>)(() => !UiThread.IsDispatchRequired), (Action<Action>)(a => UiThread.Dispatch(a)));
        }
        UiThread.Fault = null;
        Essentials.Install(DataFolder);
        // The phone's system language, on the UI thread too as at a fresh start; a machine without a locale
        // (invariant culture) gives the phone's default, English (US).
        var language = CultureInfo.InstalledUICulture.Name.Length == 0 ? CultureInfo.GetCultureInfo("en-US") : CultureInfo.InstalledUICulture;
        CultureInfo.DefaultThreadCurrentUICulture = language;
        UiThread.Invoke(() => CultureInfo.CurrentUICulture = language);
    }

    /// <summary>
    /// Android's launch, on the UI thread: creates the application and calls its OnCreate, then creates the
    /// launcher activity and calls its OnCreate. Returns the activity.
    /// </summary>
    public static TActivity Launch<TApplication, TActivity>()
        where TApplication : Android.App.Application
        where TActivity : Android.App.Activity, new()
    {
        TActivity activity = null;
        UiThread.Invoke(() =>
        {
            var ctor = typeof(TApplication).GetConstructor([typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership)]);
            var application = (TApplication)(ctor != null
                ? ctor.Invoke([IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer])
                : Activator.CreateInstance(typeof(TApplication)));
            application.OnCreate();
            activity = new TActivity();
            activity.PerformCreate(null);
        });
        return activity;
    }

    internal static void Hook(Type type, string name, params object[] args) =>
        type.GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)!.Invoke(null, args);
}

/// <summary>
/// The phone's UI thread: one thread running queued work in order, with a synchronization context so that
/// awaits on it come back to it. Work that throws ends the app, as on a phone: its exception is kept as Fault,
/// which the screen throws.
/// </summary>
public sealed class UiThread : IDispatcher, IDispatcherProvider
{
    private readonly BlockingCollection<Action> _queue = new();
    private readonly Thread _thread;
    private int _pending;
    private int _timers;
    // The app's work carries this from the UI thread wherever it goes on (the execution context flows into the
    // pool's work items, await continuations, timers and threads it starts); the threads running it are counted.
    private readonly AsyncLocal<UiThread> _app;
    [ThreadStatic] private static bool t_app;
    private int _working;

    internal UiThread()
    {
        _app = new AsyncLocal<UiThread>(e =>
        {
            var app = e.CurrentValue != null && Thread.CurrentThread != _thread;
            if (app != t_app)
            {
                t_app = app;
                Interlocked.Add(ref _working, app ? 1 : -1);
            }
        });
        _thread = new Thread(Run) { IsBackground = true, Name = "UI thread" };
        _thread.Start();
    }

    public bool IsDispatchRequired => Thread.CurrentThread != _thread;

    /// <summary>The exception that ended the app on this thread; a new start clears it.</summary>
    public Exception Fault { get; internal set; }

    /// <summary>
    /// True when no work is queued, delayed or running and no timer runs, here or on other threads for the app
    /// (nor waits in the thread pool's queue to start).
    /// </summary>
    public bool IsIdle => Volatile.Read(ref _pending) == 0 && Volatile.Read(ref _timers) == 0 && Volatile.Read(ref _working) == 0
        && ThreadPool.PendingWorkItemCount == 0;

    public bool Dispatch(Action action)
    {
        Interlocked.Increment(ref _pending);
        _queue.Add(action);
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Interlocked.Increment(ref _pending);
        Task.Delay(delay).ContinueWith(_ => _queue.Add(action));
        return true;
    }

    public IDispatcherTimer CreateTimer() => new Timer(this);

    public IDispatcher GetForCurrentThread() => this;

    /// <summary>Runs the action on the UI thread and waits for it; its exception is thrown here.</summary>
    public void Invoke(Action action)
    {
        if (!IsDispatchRequired)
        {
            action();
            return;
        }
        var done = new TaskCompletionSource();
        Dispatch(() =>
        {
            try { action(); done.SetResult(); }
            catch (Exception e) { done.SetException(e); }
        });
        done.Task.GetAwaiter().GetResult();
    }

    /// <summary>Waits until the UI thread has been idle for the quiet time (or the timeout passed).</summary>
    public bool WaitIdle(TimeSpan quiet, TimeSpan timeout)
    {
        var end = DateTime.UtcNow + timeout;
        var idleSince = DateTime.UtcNow;
        while (DateTime.UtcNow < end)
        {
            if (!IsIdle)
                idleSince = DateTime.UtcNow;
            else if (DateTime.UtcNow - idleSince >= quiet)
                return true;
            Thread.Sleep(10);
        }
        return false;
    }

    private void Run()
    {
        SynchronizationContext.SetSynchronizationContext(new Context(this));
        _app.Value = this;
        foreach (var action in _queue.GetConsumingEnumerable())
        {
            try { action(); }
            catch (Exception e) { Fault ??= e; }
            finally { Interlocked.Decrement(ref _pending); }
        }
    }

    private sealed class Context(UiThread ui) : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => ui.Dispatch(() => d(state));
        public override void Send(SendOrPostCallback d, object state) => ui.Invoke(() => d(state));
        public override SynchronizationContext CreateCopy() => this;
    }

    private sealed class Timer(UiThread ui) : IDispatcherTimer
    {
        private System.Threading.Timer _timer;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning => _timer != null;
        public event EventHandler Tick;

        public void Start()
        {
            Stop();
            Interlocked.Increment(ref ui._timers);
            _timer = new System.Threading.Timer(_ => ui.Dispatch(() =>
            {
                if (!IsRunning)
                    return;
                if (!IsRepeating)
                    Stop();
                Tick?.Invoke(this, EventArgs.Empty);
            }), null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
        }

        public void Stop()
        {
            if (_timer != null)
                Interlocked.Decrement(ref ui._timers);
            _timer?.Dispose();
            _timer = null;
        }
    }
}
