// Stands in for the Controls.UserDialogs.Maui package (not served): the app's dialogs on the console of the
// phone stand-in. Alerts, toasts and loading texts are printed; a confirm or action sheet prints its options
// and reads the answer as one line from standard input (a number or an option's text; end of input = cancel).
namespace Controls.UserDialogs.Maui
{
    /// <summary>
    /// Installs a console implementation of the package's dialogs when none is set, then runs the
    /// configure callback; these dialogs block the caller while reading an answer, unlike the
    /// package's native ones.
    /// </summary>
    public static class MauiAppBuilderExtension
    {
        public static MauiAppBuilder UseUserDialogs(this MauiAppBuilder builder, Action configure = null)
        {
            UserDialogs.Instance ??= new ConsoleUserDialogs();
            configure?.Invoke();
            return builder;
        }
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; }
    }

    public interface IUserDialogs
    {
        void ShowLoading(string title = null);
        void HideHud();
        IHudDialog Loading(string message = null, string cancelText = null, bool show = true);
        IDisposable ActionSheet(ActionSheetConfig config);
        Task<string> ActionSheetAsync(string message, string title, string cancel, string destructive, string icon, bool useBottomSheet, CancellationToken cancelToken, params string[] buttons);
        IDisposable Alert(string message, string title = null, string okText = null);
        Task AlertAsync(string message, string title = null, string okText = null);
        Task AlertAsync(AlertConfig config);
        IDisposable Confirm(ConfirmConfig config);
        IDisposable ShowToast(ToastConfig config);
    }

    public interface IHudDialog : IDisposable
    {
        void Update(string message);
        void Show();
        void Hide();
    }

    public class ActionSheetOption(string text, Action action = null)
    {
        public string Text { get; set; } = text;
        public Action Action { get; set; } = action;
    }

    public class ActionSheetConfig
    {
        public string Title { get; set; }
        public IList<ActionSheetOption> Options { get; set; } = new List<ActionSheetOption>();
        public bool UseBottomSheet { get; set; }
    }

    public class AlertConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = "Ok";
    }

    public class ConfirmConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
        public Action<bool> Action { get; set; }
    }

    public class ToastConfig
    {
        public string Message { get; set; }
        public TimeSpan Duration { get; set; }
        public Color MessageColor { get; set; }
        public Color BackgroundColor { get; set; }
    }

    internal class ConsoleUserDialogs : IUserDialogs
    {
        private static readonly object Console_ = new();
        private HudDialog _hud;

        private static void Print(string text)
        {
            lock (Console_)
                Console.WriteLine(text);
        }

        /// <summary>
        /// Prints the question and its numbered options and reads one answer line: an option's number or
        /// its text picks it. Returns the option's index, or -1 for cancel (0, the cancel text or end of input).
        /// </summary>
        private static int Ask(string title, string message, IList<string> options, string cancel)
        {
            lock (Console_)
            {
                Console.WriteLine($"[dialog] {string.Join(" - ", new[] { title, message }.Where(t => !string.IsNullOrEmpty(t)))}");
                for (var i = 0; i < options.Count; i++)
                    Console.WriteLine($"  {i + 1}) {options[i]}");
                Console.WriteLine($"  0) {cancel ?? "Cancel"}");
                while (true)
                {
                    var answer = Console.In.ReadLine()?.Trim();
                    if (answer == null || answer == "0" || string.Equals(answer, cancel, StringComparison.OrdinalIgnoreCase))
                        return -1;
                    if (int.TryParse(answer, out var number) && number >= 1 && number <= options.Count)
                        return number - 1;
                    var index = options.ToList().FindIndex(o => string.Equals(o, answer, StringComparison.OrdinalIgnoreCase));
                    if (index >= 0)
                        return index;
                    Console.WriteLine("  (answer with a number or an option's text)");
                }
            }
        }

        public void ShowLoading(string title = null) => Loading(title);

        public void HideHud() => _hud?.Hide();

        public IHudDialog Loading(string message = null, string cancelText = null, bool show = true)
        {
            _hud = new HudDialog(message);
            if (show)
                _hud.Show();
            return _hud;
        }

        public IDisposable ActionSheet(ActionSheetConfig config)
        {
            var index = Ask(config.Title, null, config.Options.Select(o => o.Text).ToList(), null);
            if (index >= 0)
                config.Options[index].Action?.Invoke();
            return new HudDialog(null);
        }

        public Task<string> ActionSheetAsync(string message, string title, string cancel, string destructive, string icon, bool useBottomSheet, CancellationToken cancelToken, params string[] buttons)
        {
            var options = buttons.Concat(destructive == null ? [] : [destructive]).ToList();
            var index = Ask(title, message, options, cancel);
            return Task.FromResult(index >= 0 ? options[index] : cancel);
        }

        /// <summary>
        /// The returned handle is a HudDialog that was never shown, so disposing it does nothing,
        /// whereas disposing the package's handle dismisses the alert.
        /// </summary>
        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            Print($"[alert] {string.Join(" - ", new[] { title, message }.Where(t => !string.IsNullOrEmpty(t)))}");
            return new HudDialog(null);
        }

        public Task AlertAsync(string message, string title = null, string okText = null)
        {
            Alert(message, title, okText);
            return Task.CompletedTask;
        }

        public Task AlertAsync(AlertConfig config) => AlertAsync(config.Message, config.Title, config.OkText);

        /// <summary>
        /// Blocks on standard input and calls Action before returning, whereas the package shows
        /// the confirm and calls Action later, when the user taps a button.
        /// </summary>
        public IDisposable Confirm(ConfirmConfig config)
        {
            var ok = Ask(config.Title, config.Message, [config.OkText], config.CancelText) == 0;
            config.Action?.Invoke(ok);
            return new HudDialog(null);
        }

        /// <summary>
        /// Only the message is printed: Duration and both colors are ignored, while the package
        /// shows the toast in those colors for that duration.
        /// </summary>
        public IDisposable ShowToast(ToastConfig config)
        {
            Print($"[toast] {config.Message}");
            return new HudDialog(null);
        }

        private sealed class HudDialog(string message) : IHudDialog
        {
            private bool _shown;

            public void Update(string text)
            {
                message = text;
                if (_shown)
                    Print($"[loading] {message}");
            }

            public void Show()
            {
                _shown = true;
                Print($"[loading] {message}");
            }

            public void Hide()
            {
                if (_shown)
                    Print("[loading done]");
                _shown = false;
            }

            public void Dispose() => Hide();
        }
    }
}

namespace Controls.UserDialogs.Maui.Extensions
{
    // The app imports this namespace (ViewModels/ToolListViewModel.cs) without using a type from it.
    internal static class Namespace { }
}
