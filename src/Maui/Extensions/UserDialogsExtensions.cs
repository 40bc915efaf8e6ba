using System.Globalization;

namespace Dradavex.MyBoardGameCollection.Maui.Extensions;

/// <summary>
/// Text and date prompts, which the dialogs package lacks, shown through the window's page.
/// </summary>
public static class UserDialogsExtensions
{
    public static async Task<PromptResult> PromptAsync(this global::Controls.UserDialogs.Maui.IUserDialogs userDialogs, PromptConfig config)
    {
        var page = Application.Current?.Windows.FirstOrDefault()?.Page;
        if (page == null)
            return new PromptResult();

        var text = await MainThread.InvokeOnMainThreadAsync(() => page.DisplayPromptAsync(config.Title, config.Message,
            config.OkText ?? Resources.Strings.AppResources.Ok, config.CancelText ?? Resources.Strings.AppResources.Cancel,
            config.Placeholder, keyboard: config.InputType == InputType.Number ? Keyboard.Numeric : Keyboard.Default, initialValue: config.Text ?? ""));

        // A cancelled prompt answers null.
        return new PromptResult { Ok = text != null, Text = text };
    }

    public static Task<PromptResult> PromptAsync(this global::Controls.UserDialogs.Maui.IUserDialogs userDialogs, string message = null, string title = null,
        string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default, string text = null)
    {
        return userDialogs.PromptAsync(new PromptConfig { Message = message, Title = title, OkText = okText, CancelText = cancelText, Placeholder = placeholder, InputType = inputType, Text = text });
    }

    /// <summary>
    /// Asks for a date as text in the current culture's short form; a text that is no date counts as
    /// cancelled.
    /// </summary>
    public static async Task<DatePromptResult> DatePromptAsync(this global::Controls.UserDialogs.Maui.IUserDialogs userDialogs, string title, DateTime? selected)
    {
        var result = await userDialogs.PromptAsync(title: title, text: (selected ?? DateTime.Today).ToString("d", CultureInfo.CurrentCulture));
        var ok = DateTime.TryParse(result.Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out var date);
        return new DatePromptResult { Ok = result.Ok && ok, SelectedDate = ok ? date : selected ?? DateTime.Today };
    }
}
