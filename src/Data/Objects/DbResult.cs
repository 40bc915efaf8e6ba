using Dradavex.MyBoardGameCollection.Objects;

namespace Dradavex.MyBoardGameCollection.Data.Objects;

/// <summary>
/// The saved item as a Result: Item is the ReturnValue and IsSucces (sic, as the callers spell it)
/// is IsSuccess.
/// </summary>
public class DbResult<T> : Result<T>
{
    public DbResult(T item)
    {
        ReturnValue = item;
    }

    public T Item => ReturnValue;

    public bool IsSucces => IsSuccess;
}
