// Stands in for MAUI's Android handlers of the window and of the window's page, and for the phone's alert
// dialogs. The window's handler carries the activity's MauiContext (so pages made from shell templates get the
// app's services) and gives the window's page a handler, which lets that page show alerts, action sheets and
// prompts: they are printed, and the answer is read as one line from standard input (end of input = cancel).
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Handlers;

namespace Android.StandIn;

internal sealed class PhoneWindowHandler : ElementHandler<IWindow, object>
{
    private static readonly PropertyMapper<IWindow, PhoneWindowHandler> Map = new()
    {
        [nameof(IWindow.Content)] = (handler, window) =>
        {
            if (window.Content is IView page && page.Handler == null)
                page.Handler = new PhonePageHandler(handler.MauiContext);
        },
    };

    public PhoneWindowHandler(IMauiContext context) : base(Map) => SetMauiContext(context);

    protected override object CreatePlatformElement() => new();
}

internal sealed class PhonePageHandler : ViewHandler<IView, object>
{
    public PhonePageHandler(IMauiContext context) : base(new PropertyMapper<IView, PhonePageHandler>()) => SetMauiContext(context);

    protected override object CreatePlatformView() => new();
}

/// <summary>The app's services, plus the phone's dialogs under the keys MAUI's alert manager asks for.</summary>
internal sealed class PhoneServices(IServiceProvider app) : IKeyedServiceProvider
{
    public object GetService(Type serviceType) => app.GetService(serviceType);

    public object GetKeyedService(Type serviceType, object serviceKey) => serviceKey switch
    {
        "Microsoft.Maui.Controls.DisplayAlert" => (Func<Page, AlertArguments, Task<bool>>)PhoneDialogs.Alert,
        "Microsoft.Maui.Controls.DisplayActionSheet" => (Func<Page, ActionSheetArguments, Task<string>>)PhoneDialogs.ActionSheet,
        "Microsoft.Maui.Controls.DisplayPrompt" => (Func<Page, PromptArguments, Task<string>>)PhoneDialogs.Prompt,
        _ => (app as IKeyedServiceProvider)?.GetKeyedService(serviceType, serviceKey),
    };

    public object GetRequiredKeyedService(Type serviceType, object serviceKey) =>
        GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No service {serviceType} under {serviceKey}.");
}

internal static class PhoneDialogs
{
    private static string Heading(string title, string message) =>
        string.Join(" - ", new[] { title, message }.Where(t => !string.IsNullOrEmpty(t)));

    /// <summary>An alert with one button is printed; with two it asks, and the first button answers true.</summary>
    public static Task<bool> Alert(Page page, AlertArguments args)
    {
        if (args.Accept == null || args.Cancel == null)
        {
            Console.WriteLine($"[alert] {Heading(args.Title, args.Message)}");
            return Task.FromResult(args.Accept != null);
        }
        return Task.FromResult(Ask(Heading(args.Title, args.Message), [args.Accept], args.Cancel) == 0);
    }

    public static Task<string> ActionSheet(Page page, ActionSheetArguments args)
    {
        var options = (args.Buttons ?? []).Concat(args.Destruction == null ? [] : [args.Destruction]).ToList();
        var index = Ask(args.Title, options, args.Cancel);
        return Task.FromResult(index >= 0 ? options[index] : args.Cancel);
    }

    /// <summary>The typed line is the answer; an empty line keeps the given text; the cancel text or end of input cancels.</summary>
    public static Task<string> Prompt(Page page, PromptArguments args)
    {
        Console.WriteLine($"[prompt] {Heading(args.Title, args.Message)}");
        Console.WriteLine($"  type the text{(string.IsNullOrEmpty(args.InitialValue) ? "" : $" (empty = {args.InitialValue})")}, or {args.Cancel ?? "Cancel"}");
        var answer = Console.In.ReadLine();
        if (answer == null || string.Equals(answer.Trim(), args.Cancel ?? "Cancel", StringComparison.OrdinalIgnoreCase))
            return Task.FromResult<string>(null);
        return Task.FromResult(answer.Length == 0 ? args.InitialValue ?? "" : answer);
    }

    /// <summary>Prints the numbered options and reads the answer: a number or an option's text; -1 = cancel.</summary>
    private static int Ask(string heading, IList<string> options, string cancel)
    {
        Console.WriteLine($"[dialog] {heading}");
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
