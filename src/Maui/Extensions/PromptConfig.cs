namespace Dradavex.MyBoardGameCollection.Maui.Extensions;

/// <summary>
/// What a text prompt asks: its texts, the initial value and the kind of keyboard.
/// </summary>
public class PromptConfig
{
    public string Title { get; set; }
    public string Message { get; set; }
    public string Text { get; set; }
    public string Placeholder { get; set; }
    public string OkText { get; set; }
    public string CancelText { get; set; }
    public InputType InputType { get; set; }
}

public enum InputType
{
    Default,
    Number,
}

public class PromptResult
{
    public bool Ok { get; set; }
    public string Text { get; set; }

    /// <summary>
    /// The same entered text; callers read it under both names.
    /// </summary>
    public string Value => Text;
}

public class DatePromptResult
{
    public bool Ok { get; set; }
    public DateTime SelectedDate { get; set; }
}
