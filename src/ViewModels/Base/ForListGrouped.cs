/*
 * A named ObservableCollection that holds one group of list items, copying the given items in;
 * ToString returns the group name.
 */
using System.Collections.ObjectModel;

namespace Dradavex.MyBoardGameCollection.ViewModels.Base;

public class ForListGrouped<T> : ObservableCollection<T>
{
	public string Name { get; private set; }

	public ForListGrouped(string name, ObservableCollection<T> items)
		: base(items)
	{
		Name = name;
	}

	public override string ToString()
	{
		return Name;
	}
}
