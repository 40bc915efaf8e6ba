// Stands in for the phone's screen and touch. Once the app is idle after each input line, it shows the current
// page as text: its title, the tabs, the toolbar items, the texts of labels, buttons and entries, list rows
// through their item templates, and the open popups. It does what a finger does for `tap <text>`,
// `type <field> <text>`, `enter <field>` (the keyboard's return key), `tab <title>` and `back`. Dialogs read
// their answers from the same lines: while one waits, the next line is its answer.
using System.Collections;
using System.Collections.Concurrent;
using DiagnosticListener = System.Diagnostics.DiagnosticListener;
using System.Diagnostics.Tracing;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Input;
using Android.StandIn;
using CommunityToolkit.Mvvm.Messaging;
using Mopups.Pages;
using Mopups.Services;

namespace Launcher;

public sealed class Screen : IDisposable
{
    private static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(50);
    // Longest wait for the app to become idle after a line.
    private static readonly TimeSpan Longest = TimeSpan.FromSeconds(30);

    private readonly Lines _lines = new();
    private readonly StringBuilder _log = new();
    private readonly TextReader _oldIn = Console.In;
    private readonly TextWriter _oldOut = Console.Out, _oldError = Console.Error;
    private readonly Work _work = new();
    private readonly ConditionalWeakTable<Element, Dictionary<object, (DataTemplate Template, BindableObject Content)>> _rows = new();

    private Screen()
    {
        Console.SetIn(_lines);
        Console.SetOut(new Recorder(_oldOut, _log));
        Console.SetError(new Recorder(_oldError, _log));
    }

    /// <summary>True while a dialog waits for its answer (the next line sent).</summary>
    public bool Asking => _lines.Waiting;

    /// <summary>What the app printed (dialogs, alerts, toasts, errors) while the last line was handled.</summary>
    public string Printed
    {
        get { lock (_log) return _log.ToString(); }
    }

    /// <summary>
    /// Starts the app as Android does on the phone (its services over the data folder, then the application and
    /// the launcher activity) and waits until it is idle.
    /// </summary>
    public static Screen Launch<TApplication, TActivity>(string dataFolder = null)
        where TApplication : Android.App.Application
        where TActivity : Android.App.Activity, new()
    {
        var screen = new Screen();
        try
        {
            // A start on the phone is a fresh process: no popups, nothing registered with the messenger.
            Phone.Install(dataFolder);
            // The phone's permission dialog, answered "Allow".
            Dradavex.MyBoardGameCollection.ViewModels.Base.ViewModelBase.PermissionCheck = _ => Task.FromResult(PermissionStatus.Granted);
            MopupService.Instance = new PopupNavigation();
            WeakReferenceMessenger.Default.Reset();
            var launch = Task.Run(() => Phone.Launch<TApplication, TActivity>());
            while (!launch.IsCompleted && !screen.Asking)
                Thread.Sleep(5);
            if (launch.IsFaulted)
                launch.GetAwaiter().GetResult();
            screen.Settle();
            return screen;
        }
        catch
        {
            screen.Dispose();
            throw;
        }
    }

    /// <summary>Handles one input line as a finger (or the answer to a waiting dialog) and returns the screen after it.</summary>
    public string Send(string line)
    {
        lock (_log)
            _log.Clear();
        string note = null;
        if (_lines.Waiting)
            _lines.Add(line);
        else
            note = Do(line?.Trim() ?? "");
        Settle();
        var shown = Render();
        return note == null ? shown : note + Environment.NewLine + shown;
    }

    /// <summary>The current page as text; while a dialog waits, what it printed.</summary>
    public string Render() => (_lines.Waiting ? null : OnUi(RenderNow)) ?? Printed + "(answer:)" + Environment.NewLine;

    /// <summary>Ends the app as its process ends on the phone: what it registered with the messenger goes too.</summary>
    public void Dispose()
    {
        WeakReferenceMessenger.Default.Reset();
        _lines.End();
        _work.Dispose();
        Console.SetIn(_oldIn);
        Console.SetOut(_oldOut);
        Console.SetError(_oldError);
    }

    private string Do(string line)
    {
        var space = line.IndexOf(' ');
        var verb = (space < 0 ? line : line[..space]).ToLowerInvariant();
        var rest = space < 0 ? "" : line[(space + 1)..].Trim();
        Func<(string Note, Action Act)> find = verb switch
        {
            "" => () => (null, null),
            "tap" => () => FindTap(rest),
            "type" => () => FindType(rest),
            "enter" => () => FindEnter(rest),
            "tab" => () => FindTab(rest),
            "back" => () => (null, Back),
            _ => () => ($"(unknown \"{verb}\": use tap <text>, type <field> <text>, enter <field>, tab <title>, back, quit)", null),
        };
        var (note, act) = OnUi(find);
        if (act != null)
            Phone.UiThread.Dispatch(act);
        return note;
    }

    // ---- waiting for the app ----

    /// <summary>Waits until the UI thread, HTTP requests and delays have been quiet a moment, or a dialog waits.</summary>
    private void Settle()
    {
        var end = DateTime.UtcNow + Longest;
        var quietSince = DateTime.UtcNow;
        while (DateTime.UtcNow < end && !_lines.Waiting)
        {
            ThrowIfEnded();
            if (!Phone.UiThread.IsIdle || _work.Busy)
                quietSince = DateTime.UtcNow;
            else if (DateTime.UtcNow - quietSince >= Quiet)
            {
                // What the phone's display does for the shell: the page of the selected tab is made when shown.
                if (!OnUi(ShowShellPage))
                    return;
                quietSince = DateTime.UtcNow;
            }
            Thread.Sleep(5);
        }
    }

    private static bool ShowShellPage()
    {
        var content = (Application.Current?.Windows.FirstOrDefault()?.Page as Shell)?.CurrentItem?.CurrentItem?.CurrentItem;
        if (content == null || ((IShellContentController)content).Page != null)
            return false;
        ((IShellContentController)content).GetOrCreateContent();
        return true;
    }

    /// <summary>Runs the function on the UI thread; gives default when the UI thread waits for a dialog's answer.</summary>
    private T OnUi<T>(Func<T> func)
    {
        var ui = Phone.UiThread;
        if (!ui.IsDispatchRequired)
            return func();
        var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        ui.Dispatch(() =>
        {
            try { done.SetResult(func()); }
            catch (Exception e) { done.SetException(e); }
        });
        while (!done.Task.Wait(10))
        {
            ThrowIfEnded();
            if (_lines.Waiting)
                return default;
        }
        return done.Task.GetAwaiter().GetResult();
    }

    /// <summary>An exception left on the UI thread ended the app, as on a phone: it is thrown here.</summary>
    private static void ThrowIfEnded()
    {
        if (Phone.UiThread.Fault is { } fault)
            ExceptionDispatchInfo.Capture(fault).Throw();
    }

    // ---- what is on the screen ----

    /// <summary>One thing shown: its text, what a finger on it does, the input it is, and the list row it is in.</summary>
    private sealed record Shown(string Text, Action Tap = null, View Field = null, object Row = null, string Name = null);

    private static Page WindowPage => Application.Current?.Windows.FirstOrDefault()?.Page;

    private static IReadOnlyList<PopupPage> Popups => MopupService.Instance.PopupStack;

    private static Page CurrentPage => WindowPage is Shell shell ? shell.CurrentPage : WindowPage;

    private string RenderNow()
    {
        var text = new StringBuilder();
        var page = CurrentPage;
        var shell = WindowPage as Shell;
        text.AppendLine($"== {FirstText(page?.Title, shell?.CurrentItem?.CurrentItem?.Title, page?.GetType().Name)} ==");
        if (shell?.CurrentItem?.Items.Count > 1)
            text.AppendLine("tabs: " + string.Join(" | ", shell.CurrentItem.Items.Select(s => s == shell.CurrentItem.CurrentItem ? $"[{s.Title}]" : s.Title)));
        Print(text, Toolbar(page), "toolbar: ", " | ");
        Print(text, Content(page), "  ", null);
        foreach (var popup in Popups)
        {
            text.AppendLine($"-- popup {FirstText(popup.Title, popup.GetType().Name)} --");
            Print(text, Content(popup), "  ", null);
        }
        return text.ToString();
    }

    private static void Print(StringBuilder text, List<Shown> shown, string prefix, string joinAll)
    {
        if (shown.Count == 0)
            return;
        if (joinAll != null)
        {
            text.AppendLine(prefix + string.Join(joinAll, shown.Select(s => s.Text)));
            return;
        }
        // The parts of one list row share a line.
        for (var i = 0; i < shown.Count; i++)
        {
            if (shown[i].Row == null)
            {
                text.AppendLine(prefix + shown[i].Text);
                continue;
            }
            var row = new List<string>();
            var j = i;
            for (; j < shown.Count && ReferenceEquals(shown[j].Row, shown[i].Row); j++)
                row.Add(shown[j].Text);
            text.AppendLine(prefix + "- " + string.Join(" | ", row));
            i = j - 1;
        }
    }

    /// <summary>Everything a finger can reach now: the top popup alone when popups are open, else toolbar, page and tabs.</summary>
    private List<Shown> Reachable()
    {
        if (Popups.Count > 0)
            return Content(Popups[^1]);
        var page = CurrentPage;
        var all = Toolbar(page);
        all.AddRange(Content(page));
        if (WindowPage is Shell shell && shell.CurrentItem != null)
            all.AddRange(shell.CurrentItem.Items.Select(s => new Shown(s.Title, () => SelectTab(shell.CurrentItem, s))));
        return all;
    }

    private static List<Shown> Toolbar(Page page) =>
        page?.ToolbarItems.Select(t => new Shown($"[{FirstText(t.Text, NameOf(t))}]", t.IsEnabled ? ((IMenuItemController)t).Activate : null)).ToList() ?? [];

    private List<Shown> Content(Page page)
    {
        var shown = new List<Shown>();
        if (page != null)
            Walk(page, shown, null, null);
        return shown;
    }

    private void Walk(Element element, List<Shown> into, Action tap, object row)
    {
        if (element is VisualElement { IsVisible: false })
            return;
        // A touch goes through an input-transparent element to the one under it.
        var transparent = element is VisualElement { InputTransparent: true };
        var own = transparent ? null : GestureTap(element);
        if (own != null)
            tap = own;
        void Add(string text, Action act = null, View field = null, string name = null) =>
            into.Add(new Shown(text, act ?? tap, field, row, name));
        // An input or switch is named by its own text, else by the label just before it, else as NameOf does.
        string Named(string own)
        {
            var before = into.Count > 0 && ReferenceEquals(into[^1].Row, row) && into[^1].Field == null && !into[^1].Text.StartsWith('[') ? into[^1].Text : null;
            return FirstText(own, before, NameOf(element));
        }

        switch (element)
        {
            case Label label:
                var labelText = Readable(label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text);
                if (labelText.Length > 0)
                    Add(labelText, tap == null ? IconBefore(label) : null);
                else if (own != null)
                    Add($"[{NameOf(label)}]");
                return;
            case Button button:
                Add($"[{FirstText(Readable(button.Text), NameOf(button))}]{Disabled(button)}", button.IsEnabled ? button.SendClicked : () => { });
                return;
            case ImageButton imageButton:
                Add($"[{NameOf(imageButton)}]{Disabled(imageButton)}", imageButton.IsEnabled ? imageButton.SendClicked : () => { });
                return;
            case SearchBar or Entry or Editor:
                var input = (InputView)element;
                var inputName = Named(input.Placeholder);
                Add($"[{inputName}: {input.Text}]", null, input, inputName);
                return;
            case Picker picker:
                var pickerName = Named(picker.Title);
                Add($"[{pickerName}: {Display(picker, picker.SelectedItem)}]", null, picker, pickerName);
                return;
            case DatePicker date:
                var dateName = Named(null);
                Add($"[{dateName}: {date.Date?.ToString("d", CultureInfo.CurrentCulture)}]", null, date, dateName);
                return;
            case TimePicker time:
                var timeName = Named(null);
                Add($"[{timeName}: {time.Time?.ToString(@"hh\:mm", CultureInfo.InvariantCulture)}]", null, time, timeName);
                return;
            case Stepper or Slider:
                var value = element is Stepper stepper ? stepper.Value : ((Slider)element).Value;
                var valueName = Named(null);
                Add($"[{valueName}: {value.ToString(CultureInfo.InvariantCulture)}]", null, (View)element, valueName);
                return;
            case CheckBox check:
                Add($"[{(check.IsChecked ? "x" : " ")}] {Named(null)}", () => check.IsChecked = !check.IsChecked);
                return;
            case Switch toggle:
                Add($"[{(toggle.IsToggled ? "on" : "off")}] {Named(null)}", () => toggle.IsToggled = !toggle.IsToggled);
                return;
            case RadioButton radio when radio.Content is string radioText:
                Add($"({(radio.IsChecked ? "o" : " ")}) {radioText}", () => radio.IsChecked = true);
                return;
            case ItemsView items:
                ItemRows(items, into, tap);
                return;
            case ListView list:
                ListRows(list, into, tap);
                return;
            case Image when own != null || (transparent && tap != null):
                Add($"[{NameOf(Reacting(element))}]");
                return;
        }
        foreach (var child in ((IVisualTreeElement)element).GetVisualChildren())
            if (child is Element childElement)
                Walk(childElement, into, tap, row);
    }

    private void ItemRows(ItemsView view, List<Shown> into, Action tap)
    {
        var items = view.ItemsSource?.Cast<object>().ToList() ?? [];
        if (items.Count == 0)
        {
            if (view.EmptyView is string empty)
                into.Add(new Shown(empty, tap));
            else if (view.EmptyView is View emptyView)
            {
                if (emptyView.Parent == null)
                    emptyView.Parent = view;
                Walk(emptyView, into, tap, null);
            }
            return;
        }
        var cache = Cache(view);
        var selectable = view as SelectableItemsView;
        var grouped = view is GroupableItemsView { IsGrouped: true } groupable ? groupable : null;
        foreach (var item in items)
        {
            if (grouped != null)
            {
                Row(view, grouped.GroupHeaderTemplate, item, cache, into, tap, null);
                foreach (var inner in (item as IEnumerable)?.Cast<object>() ?? [])
                    Row(view, view.ItemTemplate, inner, cache, into, tap, selectable);
            }
            else
                Row(view, view.ItemTemplate, item, cache, into, tap, selectable);
        }
        Prune(cache, items, grouped != null);
    }

    private void Row(ItemsView view, DataTemplate template, object item, Dictionary<object, (DataTemplate, BindableObject)> cache,
        List<Shown> into, Action tap, SelectableItemsView selectable)
    {
        var rowTap = selectable == null ? tap : () => Select(selectable, item);
        var selected = selectable != null && (selectable.SelectedItem == item || selectable.SelectedItems?.Contains(item) == true);
        var content = Content(view, template, item, cache);
        var start = into.Count;
        if (content is Element element)
            Walk(element, into, rowTap, content);
        else
            into.Add(new Shown(Readable(item?.ToString()), rowTap, null, item));
        if (into.Count == start)
            into.Add(new Shown("(row)", rowTap, null, content ?? item));
        if (selected)
            into[start] = into[start] with { Text = "* " + into[start].Text };
    }

    // What a finger on a row of a CollectionView does: it becomes the selection by the view's mode.
    private static void Select(SelectableItemsView view, object item)
    {
        switch (view.SelectionMode)
        {
            case SelectionMode.Single:
                view.SelectedItem = item;
                break;
            case SelectionMode.Multiple when view.SelectedItems.Contains(item):
                view.SelectedItems.Remove(item);
                break;
            case SelectionMode.Multiple:
                view.SelectedItems.Add(item);
                break;
        }
    }

    private void ListRows(ListView list, List<Shown> into, Action tap)
    {
        var items = list.ItemsSource?.Cast<object>().ToList() ?? [];
        var cache = Cache(list);
        for (var group = 0; group < (list.IsGroupingEnabled ? items.Count : 1); group++)
        {
            var rows = list.IsGroupingEnabled ? (items[group] as IEnumerable)?.Cast<object>().ToList() ?? [] : items;
            if (list.IsGroupingEnabled && list.GroupHeaderTemplate != null)
                ListRow(list, list.GroupHeaderTemplate, items[group], cache, into, tap);
            for (var index = 0; index < rows.Count; index++)
            {
                int g = group, i = index;
                var cell = Content(list, list.ItemTemplate, rows[i], cache) as Cell;
                Action rowTap = () => list.NotifyRowTapped(g, i, cell);
                ListRow(list, list.ItemTemplate, rows[i], cache, into, rowTap);
            }
        }
        Prune(cache, items, list.IsGroupingEnabled);
    }

    private void ListRow(ListView list, DataTemplate template, object item, Dictionary<object, (DataTemplate, BindableObject)> cache, List<Shown> into, Action tap)
    {
        var cell = Content(list, template, item, cache);
        var start = into.Count;
        switch (cell)
        {
            case ViewCell viewCell when viewCell.View != null:
                Walk(viewCell.View, into, tap, cell);
                break;
            case TextCell textCell:
                into.Add(new Shown(Readable(string.Join(" ", new[] { textCell.Text, textCell.Detail }.Where(t => !string.IsNullOrEmpty(t)))), tap, null, cell));
                break;
            case null:
                into.Add(new Shown(Readable(item?.ToString()), tap, null, item));
                break;
        }
        if (into.Count == start)
            into.Add(new Shown("(row)", tap, null, (object)cell ?? item));
        if (item != null && list.SelectedItem == item)
            into[start] = into[start] with { Text = "* " + into[start].Text };
    }

    private Dictionary<object, (DataTemplate, BindableObject)> Cache(Element list) =>
        _rows.GetValue(list, _ => new Dictionary<object, (DataTemplate, BindableObject)>());

    /// <summary>A row's content from its template, bound to the item; made once per item and template.</summary>
    private static BindableObject Content(Element list, DataTemplate template, object item,
        Dictionary<object, (DataTemplate Template, BindableObject Content)> cache)
    {
        if (template is DataTemplateSelector selector)
            template = selector.SelectTemplate(item, list);
        if (template == null || item == null)
            return null;
        if (cache.TryGetValue(item, out var made) && made.Template == template)
            return made.Content;
        var content = template.CreateContent() as BindableObject;
        if (content != null)
        {
            content.BindingContext = item;
            if (content is Element element)
                element.Parent = list;
        }
        cache[item] = (template, content);
        return content;
    }

    // Rows of items no longer listed are let go.
    private static void Prune(Dictionary<object, (DataTemplate, BindableObject)> cache, List<object> items, bool grouped)
    {
        var listed = new HashSet<object>(items.Where(i => i != null));
        if (grouped)
            foreach (var group in items.OfType<IEnumerable>())
                listed.UnionWith(group.Cast<object>().Where(i => i != null));
        foreach (var gone in cache.Keys.Where(k => !listed.Contains(k)).ToList())
            cache.Remove(gone);
    }

    // ---- touch ----

    private (string, Action) FindTap(string text)
    {
        // Where a text shows on several things, a finger aims at the one that does something.
        var reachable = Reachable();
        var shown = Match(reachable.Where(s => s.Tap != null).ToList(), text, s => s.Text) ?? Match(reachable, text, s => s.Text);
        if (shown == null)
            return ($"(no \"{text}\" to tap)", null);
        return shown.Tap == null ? ($"(\"{text}\" does nothing when tapped)", null) : (null, shown.Tap);
    }

    private (string, Action) FindType(string rest)
    {
        var fields = Reachable().Where(s => s.Field != null).ToList();
        // The field's name alone (no text) clears it.
        var words = rest.Split(' ');
        for (var n = words.Length; n >= 1; n--)
        {
            var shown = Match(fields, string.Join(' ', words[..n]), s => s.Name);
            if (shown != null)
                return (null, () => TypeInto(shown.Field, string.Join(' ', words[n..])));
        }
        return ($"(no field in \"{rest}\"; fields: {string.Join(", ", fields.Select(f => f.Name))})", null);
    }

    private (string, Action) FindEnter(string name)
    {
        var shown = Match(Reachable().Where(s => s.Field != null).ToList(), name, s => s.Name);
        return shown?.Field switch
        {
            SearchBar bar => (null, bar.OnSearchButtonPressed),
            Entry entry => (null, entry.SendCompleted),
            Editor editor => (null, editor.SendCompleted),
            _ => ($"(no entry \"{name}\")", null),
        };
    }

    private static (string, Action) FindTab(string title)
    {
        if (Popups.Count > 0)
            return ("(a popup covers the tabs)", null);
        var item = (WindowPage as Shell)?.CurrentItem;
        var section = Match(item?.Items.ToList() ?? [], title, s => s.Title);
        return section == null ? ($"(no tab \"{title}\")", null) : (null, () => SelectTab(item, section));
    }

    // A tab tapped: its section is proposed to the shell; the current tab tapped again goes back to its first page.
    private static void SelectTab(ShellItem item, ShellSection section)
    {
        if (item.CurrentItem == section)
        {
            if (section.Navigation.NavigationStack.Count > 1)
                section.Navigation.PopToRootAsync();
            return;
        }
        ((IShellItemController)item).ProposeSection(section, true);
    }

    // The phone's back key: the top popup is closed; else the page goes back.
    private static void Back()
    {
        if (Popups.Count > 0)
            MopupService.Instance.PopAsync();
        else if (WindowPage?.SendBackButtonPressed() != true)
            Console.WriteLine("[phone] back on the first page: the app would close");
    }

    private static void TypeInto(View field, string text)
    {
        switch (field)
        {
            case InputView input:
                input.Text = text;
                break;
            case Picker picker:
                var items = picker.ItemsSource?.Cast<object>().ToList() ?? picker.Items.Cast<object>().ToList();
                var index = items.FindIndex(i => string.Equals(Display(picker, i), text, StringComparison.OrdinalIgnoreCase));
                if (index < 0)
                    Console.WriteLine($"[phone] \"{text}\" is not one of: {string.Join(", ", items.Select(i => Display(picker, i)))}");
                else
                    picker.SelectedIndex = index;
                break;
            case DatePicker date:
                date.Date = DateTime.Parse(text, CultureInfo.CurrentCulture);
                break;
            case TimePicker time:
                time.Time = TimeSpan.Parse(text, CultureInfo.InvariantCulture);
                break;
            case Stepper stepper:
                stepper.Value = double.Parse(text, CultureInfo.InvariantCulture);
                break;
            case Slider slider:
                slider.Value = double.Parse(text, CultureInfo.InvariantCulture);
                break;
        }
    }

    /// <summary>
    /// The first with the text (ignoring case), else the first starting with it, else the first containing it;
    /// "text#2" aims at the second of them.
    /// </summary>
    private static T Match<T>(IList<T> all, string text, Func<T, string> textOf) where T : class
    {
        text = text.Trim();
        var hash = text.LastIndexOf('#');
        var nth = 1;
        if (hash > 0 && int.TryParse(text[(hash + 1)..], out var n) && n > 0)
            (text, nth) = (text[..hash].Trim(), n);
        if (text.Length == 0)
            return null;
        T Nth(Func<string, bool> fits) => all.Where(s => fits(Bare(textOf(s)))).Skip(nth - 1).FirstOrDefault();
        // The text as shown (its case too) first: "UPGRADE" names the button, not the label "Upgrade" above it.
        return Nth(t => t == text)
            ?? Nth(t => string.Equals(t, text, StringComparison.OrdinalIgnoreCase))
            ?? Nth(t => t?.StartsWith(text, StringComparison.OrdinalIgnoreCase) == true)
            ?? Nth(t => t?.Contains(text, StringComparison.OrdinalIgnoreCase) == true);
    }

    // A shown text without its brackets and selection mark, as the user names it.
    private static string Bare(string text) => text?.TrimStart('*', ' ').Trim('[', ']').Trim();

    /// <summary>What a finger on the element's own gestures does: taps, and the app's press and release recognizers.</summary>
    private static Action GestureTap(Element element)
    {
        if (element is not View view || view.GestureRecognizers.Count == 0)
            return null;
        var taps = view.GestureRecognizers.Where(g => g is TapGestureRecognizer || (!g.GetType().Namespace.StartsWith("Microsoft.Maui") && CommandProperty(g) != null)).ToList();
        if (taps.Count == 0)
            return null;
        return () =>
        {
            foreach (var gesture in taps)
            {
                if (gesture is TapGestureRecognizer tap)
                    SendTapped.Invoke(tap, [view, null]);
                else if (CommandProperty(gesture)?.GetValue(gesture) is ICommand command)
                {
                    var parameter = gesture.GetType().GetProperty("CommandParameter")?.GetValue(gesture);
                    if (command.CanExecute(parameter))
                        command.Execute(parameter);
                }
            }
        };
    }

    // The element itself, or for an input-transparent one the nearest parent that reacts to a touch.
    private static Element Reacting(Element element)
    {
        for (var e = element; e != null; e = e.Parent)
            if (e is not VisualElement { InputTransparent: true } && GestureTap(e) != null)
                return e;
        return element;
    }

    // A label just after an icon that shows no text, in one layout, is that icon's caption: a finger on it taps the icon.
    private static Action IconBefore(Label label) =>
        label.Parent is Layout layout && layout.IndexOf(label) is > 0 and var i && layout[i - 1] is Image icon ? GestureTap(icon) : null;

    private static readonly MethodInfo SendTapped = typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic);

    private static PropertyInfo CommandProperty(object o) =>
        o.GetType().GetProperties().FirstOrDefault(p => p.Name is "Command" or "TappedCommand" && typeof(ICommand).IsAssignableFrom(p.PropertyType));

    /// <summary>
    /// A name for what shows no text: its automation id, else the view model command it runs (without
    /// "Command"), else the name the page gives it (x:Name), else its type.
    /// </summary>
    private static string NameOf(Element element)
    {
        if (!string.IsNullOrEmpty(element.AutomationId))
            return element.AutomationId;
        var command = CommandProperty(element)?.GetValue(element) as ICommand;
        if (command != null && element.BindingContext is { } context)
            foreach (var property in context.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (property.GetIndexParameters().Length == 0 && typeof(ICommand).IsAssignableFrom(property.PropertyType)
                    && ReferenceEquals(property.GetValue(context), command))
                    return property.Name.EndsWith("Command") ? property.Name[..^"Command".Length] : property.Name;
        for (var parent = element.Parent; parent != null; parent = parent.Parent)
            foreach (var field in parent.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (ReferenceEquals(field.GetValue(parent), element))
                    return field.Name;
        return element.GetType().Name;
    }

    private static string Display(Picker picker, object item) =>
        item == null ? "" : picker.ItemDisplayBinding == null ? item.ToString() : picker.ItemsSource == null ? item.ToString() : ItemText(picker, item);

    private static string ItemText(Picker picker, object item)
    {
        var index = picker.ItemsSource.Cast<object>().ToList().IndexOf(item);
        return index >= 0 && index < picker.Items.Count ? picker.Items[index] : item.ToString();
    }

    private static string Disabled(VisualElement element) => element.IsEnabled ? "" : " (disabled)";

    private static string FirstText(params string[] texts) => texts.FirstOrDefault(t => !string.IsNullOrWhiteSpace(t)) ?? "";

    // Text on one line, without the icon font's private-use glyphs.
    private static string Readable(string text)
    {
        if (string.IsNullOrEmpty(text))
            return "";
        var kept = new StringBuilder();
        foreach (var c in text)
            if (!(c >= '\uE000' && c <= '\uF8FF') && !char.IsSurrogate(c))
                kept.Append(char.IsWhiteSpace(c) ? ' ' : c);
        return kept.ToString().Trim();
    }

    // ---- input lines, output and outstanding work ----

    /// <summary>The one reader of input lines: a dialog's read waits here for the line the screen passes on.</summary>
    private sealed class Lines : TextReader
    {
        private readonly Queue<string> _queue = new();
        private int _waiting;
        private bool _ended;

        public bool Waiting
        {
            get { lock (_queue) return _waiting > 0 && _queue.Count == 0 && !_ended; }
        }

        public void Add(string line)
        {
            lock (_queue)
            {
                _queue.Enqueue(line);
                Monitor.PulseAll(_queue);
            }
        }

        public void End()
        {
            lock (_queue)
            {
                _ended = true;
                Monitor.PulseAll(_queue);
            }
        }

        public override string ReadLine()
        {
            lock (_queue)
            {
                _waiting++;
                try
                {
                    while (_queue.Count == 0 && !_ended)
                        Monitor.Wait(_queue);
                    return _queue.Count > 0 ? _queue.Dequeue() : null;
                }
                finally
                {
                    _waiting--;
                }
            }
        }
    }

    /// <summary>Writes on to the console and keeps a copy of what was written.</summary>
    private sealed class Recorder(TextWriter target, StringBuilder log) : TextWriter
    {
        public override Encoding Encoding => target.Encoding;

        public override void Write(char value)
        {
            lock (log) log.Append(value);
            target.Write(value);
        }

        public override void Write(string value)
        {
            lock (log) log.Append(value);
            target.Write(value);
        }

        public override void Write(char[] buffer, int index, int count)
        {
            lock (log) log.Append(buffer, index, count);
            target.Write(buffer, index, count);
        }

        public override void Flush() => target.Flush();
    }

    /// <summary>Work the app waits for off the UI thread: HTTP requests under way and the UI thread's pending Task.Delay timers.</summary>
    private sealed class Work : EventListener, IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        private readonly ConcurrentDictionary<long, byte> _delays = new();
        private readonly List<IDisposable> _subscriptions = new();
        private int _requests;

        public Work() => _subscriptions.Add(DiagnosticListener.AllListeners.Subscribe(this));

        public bool Busy => Volatile.Read(ref _requests) > 0 || !_delays.IsEmpty;

        protected override void OnEventSourceCreated(EventSource source)
        {
            if (source.Name == "System.Threading.Tasks.TplEventSource")
                EnableEvents(source, EventLevel.Informational, (EventKeywords)0x8); // async causality: operation begin/end
        }

        protected override void OnEventWritten(EventWrittenEventArgs e)
        {
            if (e.EventName == "TraceOperationBegin" && e.Payload?.Count > 1 && e.Payload[1] as string == "Task.Delay" && Phone.UiThread?.IsDispatchRequired == false)
                _delays[Convert.ToInt64(e.Payload[0])] = 0;
            else if (e.EventName == "TraceOperationEnd" && e.Payload?.Count > 0)
                _delays.TryRemove(Convert.ToInt64(e.Payload[0]), out _);
        }

        void IObserver<DiagnosticListener>.OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                lock (_subscriptions)
                    _subscriptions.Add(listener.Subscribe(this));
        }

        void IObserver<KeyValuePair<string, object>>.OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key == "System.Net.Http.HttpRequestOut.Start")
                Interlocked.Increment(ref _requests);
            else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
                Interlocked.Decrement(ref _requests);
        }

        void IObserver<DiagnosticListener>.OnCompleted() { }
        void IObserver<DiagnosticListener>.OnError(Exception error) { }
        void IObserver<KeyValuePair<string, object>>.OnCompleted() { }
        void IObserver<KeyValuePair<string, object>>.OnError(Exception error) { }

        public override void Dispose()
        {
            lock (_subscriptions)
                _subscriptions.ForEach(s => s.Dispose());
            base.Dispose();
        }
    }
}
