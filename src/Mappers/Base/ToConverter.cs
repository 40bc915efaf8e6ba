/*
 * Generic base for one-way mappers; the one-argument Convert passes a default target to the
 * override.
 */
namespace Dradavex.MyBoardGameCollection.Mappers.Base;

public abstract class ToConverter<S, T>
{
	public abstract T Convert(S source, T destination);

	public T Convert(S source) => Convert(source, default);
}
