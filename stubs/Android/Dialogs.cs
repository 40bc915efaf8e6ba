// Stands in for the dialogs of MAUI's Android layer: Page.DisplayAlertAsync, DisplayActionSheetAsync and
// DisplayPromptAsync on the console of the phone stand-in. MAUI asks the window's MauiContext for them as keyed
// services (Func<Page, …Arguments, Task<…>> under "Microsoft.Maui.Controls.DisplayAlert", "…DisplayActionSheet",
// "…DisplayPrompt") once the window and its page have handlers; both are given here.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Internals;

namespace Android.StandIn;

/// <summary>
/// The app's services as the window's MauiContext sees them: the app's own, and under MAUI's dialog keys the
/// phone's console dialogs (unless the app registered its own).
/// </summary>
internal sealed class PlatformServices(IServiceProvider app) : IServiceProvider, IKeyedServiceProvider
{
    private static readonly Dictionary<string, object> Dialogs = new()
    {
        ["Microsoft.Maui.Controls.DisplayAlert"] = (Func<Page, AlertArguments, Task<bool>>)ConsoleDialogs.Alert,
        ["Microsoft.Maui.Controls.DisplayActionSheet"] = (Func<Page, ActionSheetArguments, Task<string>>)ConsoleDialogs.ActionSheet,
        ["Microsoft.Maui.Controls.DisplayPrompt"] = (Func<Page, PromptArguments, Task<string>>)ConsoleDialogs.Prompt,
    };

    public object GetService(Type serviceType) => app.GetService(serviceType);

    public object GetKeyedService(Type serviceType, object serviceKey) =>
        (app as IKeyedServiceProvider)?.GetKeyedService(serviceType, serviceKey)
        ?? (serviceKey is string key && Dialogs.TryGetValue(key, out var dialog) && serviceType.IsInstanceOfType(dialog) ? dialog : null);

    public object GetRequiredKeyedService(Type serviceType, object serviceKey) =>
        GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No {serviceType} under the key {serviceKey}.");
}

/// <summary>
/// The handler that the Android layer gives the window and, as the window's content, its page: it carries the
/// activity's MauiContext, which puts the page on the platform (so its dialogs are shown, not queued) and lets
/// the window find the dialogs. No platform view is made.
/// </summary>
internal sealed class PhoneHandler(IMauiContext context) : IViewHandler
{
    public IElement VirtualView { get; private set; }
    IView IViewHandler.VirtualView => VirtualView as IView;
    public IMauiContext MauiContext { get; private set; } = context;
    public object PlatformView => null;
    public object ContainerView => null;
    public bool HasContainer { get; set; }

    public void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;

    public void SetVirtualView(IElement view)
    {
        VirtualView = view;
        ShowContent();
    }

    public void UpdateValue(string property)
    {
        if (property == nameof(IWindow.Content))
            ShowContent();
    }

    public void Invoke(string command, object args = null) { }

    public void DisconnectHandler()
    {
        var view = VirtualView;
        VirtualView = null;
        if (view?.Handler == this)
            view.Handler = null;
    }

    public Size GetDesiredSize(double widthConstraint, double heightConstraint) => Size.Zero;

    public void PlatformArrange(Rect frame) { }

    private void ShowContent()
    {
        if (VirtualView is IWindow { Content: { Handler: null } page })
            page.Handler = new PhoneHandler(MauiContext);
    }
}

/// <summary>
/// The dialogs on the console, shown as the dialogs stand-in shows its own: title and message, then the
/// numbered buttons or the text field, and one answer line read from Console.In (the reader that stand-in and
/// the file picker read too). A prompt's answer is the typed line (empty = OK with no text); end of input is
/// cancel (null, or false for an alert).
/// </summary>
internal static class ConsoleDialogs
{
    private const int EndOfInput = -2;

    public static Task<bool> Alert(Page page, AlertArguments args) =>
        Task.FromResult(Ask(args.Title, args.Message, args.Accept == null ? [] : [args.Accept], args.Cancel) == 0);

    public static Task<string> ActionSheet(Page page, ActionSheetArguments args)
    {
        var options = (args.Buttons ?? []).Concat(args.Destruction == null ? [] : [args.Destruction]).ToList();
        var index = Ask(args.Title, null, options, args.Cancel);
        return Task.FromResult(index >= 0 ? options[index] : index == EndOfInput ? null : args.Cancel);
    }

    public static Task<string> Prompt(Page page, PromptArguments args)
    {
        Show(args.Title, args.Message);
        Console.WriteLine($"  [{(string.IsNullOrEmpty(args.InitialValue) ? args.Placeholder : args.InitialValue)}] ({args.Accept}: type the text; {args.Cancel}: end of input)");
        // As on the phone the prompt waits beside the UI thread: what the app does meanwhile (a picker that
        // asked for a new entry finishing its selection) is not held up under the waiting dialog.
        return Task.Run(() => Console.In.ReadLine());
    }

    private static void Show(string title, string message) =>
        Console.WriteLine($"[dialog] {string.Join(" - ", new[] { title, message }.Where(t => !string.IsNullOrEmpty(t)))}");

    /// <summary>
    /// Prints the buttons and reads the answer: a button's number or text. Returns the button's index, -1 for
    /// the cancel button (0 or its text; any line when there is no other button) or EndOfInput.
    /// </summary>
    private static int Ask(string title, string message, IList<string> options, string cancel)
    {
        Show(title, message);
        for (var i = 0; i < options.Count; i++)
            Console.WriteLine($"  {i + 1}) {options[i]}");
        Console.WriteLine($"  0) {cancel ?? "Cancel"}");
        while (true)
        {
            var answer = Console.In.ReadLine()?.Trim();
            if (answer == null)
                return EndOfInput;
            if (options.Count == 0 || answer == "0" || string.Equals(answer, cancel, StringComparison.OrdinalIgnoreCase))
                return -1;
            if (int.TryParse(answer, out var number) && number >= 1 && number <= options.Count)
                return number - 1;
            var index = options.ToList().FindIndex(o => string.Equals(o, answer, StringComparison.OrdinalIgnoreCase));
            if (index >= 0)
                return index;
            Console.WriteLine("  (answer with a number or a button's text)");
        }
    }
}
