using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels.Base;

public abstract partial class ListViewModel<T>
{
	/// <summary>
	/// The items of a plain list; null leaves the list empty.
	/// </summary>
	protected virtual Task<IEnumerable<T>> GetItems() => Task.FromResult<IEnumerable<T>>(null);

	/// <summary>
	/// The groups of a grouped list (IsGrouped); null leaves the list empty.
	/// </summary>
	protected virtual Task<IEnumerable<ForListGrouped<T>>> GetGroupedItems() => Task.FromResult<IEnumerable<ForListGrouped<T>>>(null);
}

public abstract partial class ListViewModel2<T>
{
	protected virtual Task<IEnumerable<T>> GetItems() => Task.FromResult<IEnumerable<T>>(null);

	protected virtual Task<IEnumerable<ForListGrouped<T>>> GetGroupedItems() => Task.FromResult<IEnumerable<ForListGrouped<T>>>(null);
}
