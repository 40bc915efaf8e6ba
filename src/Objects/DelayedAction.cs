/*
 * Debounces an action. Each Execute starts a thread that sleeps DelayTime milliseconds (500 by
 * default) and then runs Action, on the main thread unless ExecuteOnUIThread is false. A thread
 * runs the action only if its package Id still equals ActivePackageId, so a new call within the
 * delay cancels the earlier one and only the last call takes effect.
 */
namespace Dradavex.MyBoardGameCollection.Objects
{
    public class DelayedAction
    {
        private Guid ActivePackageId { get; set; }
        private DelayedAction.ThreadPackage Package { get; set; }

        public Action Action { get; set; }

        public bool ExecuteOnUIThread { get; set; } = true;

        public int DelayTime { get; set; } = 500;

        public DelayedAction(Action action)
        {
            Action = action;
        }

        /// <summary>
        /// Only clears the active Id; a sleeping thread is not interrupted and exits by itself when
        /// it wakes.
        /// </summary>
        private void StopSearchTimer()
        {
            ActivePackageId = Guid.Empty;
        }

        private void StartSearchTimer()
        {
            StopSearchTimer();

            var newPackage = new ThreadPackage(package =>
            {
                Thread.Sleep(DelayTime);

                // For example, Execute at 0 ms and again at 300 ms: the first thread wakes at 500
                // ms, finds a newer Id and exits, and the second runs the action at 800 ms.
                if (package.PackageId != ActivePackageId)
                    return;

                if (ExecuteOnUIThread)
                {
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                    {
                        Action();
                        ActivePackageId = Guid.Empty;
                        Package = null;
                    });
                }
                else
                {
                    Action();
                    ActivePackageId = Guid.Empty;
                    Package = null;
                }
            });

            Package = newPackage;
            ActivePackageId = newPackage.PackageId;
            newPackage.Thread.Start();
        }

        public void Execute()
        {
            StartSearchTimer();
        }

        private class ThreadPackage
        {
            public Guid PackageId { get; } = Guid.NewGuid();

            public ThreadPackage(Action<ThreadPackage> onAction)
            {
                Thread = new Thread(() =>
                {
                    onAction(this);
                });
            }

            public Thread Thread { get; }
        }
    }
}
