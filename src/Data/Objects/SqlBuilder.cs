namespace Dradavex.MyBoardGameCollection.Data.Objects;

/// <summary>
/// SQL text with {0}, {1} … placeholders and the values that fill them; the extensions in
/// SqlExtensions send each value as a parameter. Literal braces must be written doubled.
/// </summary>
public class SqlBuilder
{
    public string Sql { get; set; }
    public List<object> Parameters { get; set; } = new();

    /// <summary>
    /// Adds a value and returns its placeholder, e.g. "{2}" for the third value.
    /// </summary>
    public string Add(object value)
    {
        Parameters.Add(value);
        return "{" + (Parameters.Count - 1) + "}";
    }

    /// <summary>
    /// Adds each value and returns the placeholders joined by commas, for an IN (…) list.
    /// </summary>
    public string AddList<T>(IEnumerable<T> values) => string.Join(",", values.Select(x => Add(x)));
}
