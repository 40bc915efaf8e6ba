/*
 * Stores bindable property values and cached commands in one dictionary keyed by the calling
 * member's name, which CallerMemberName supplies when a property getter or setter calls GetValue,
 * SetValue or GetCommand. SetValue skips equal values; otherwise it stores the new value, raises
 * PropertyChanged through ObservableObject and then runs an optional callback. GetCommand builds a
 * command on first use and hands back the same one afterwards.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Controls;

namespace Dradavex.MyBoardGameCollection.ViewModels.Base;

public class ModelBase : ObservableObject
{
	/// <summary>
	/// Each name maps to either a stored value or a command; reading a name as the other kind fails
	/// its cast.
	/// </summary>
	private readonly Dictionary<string, Property> _properties = new();

	protected Command<T> GetCommand<T>(Action<T> onAction, [CallerMemberName] string propertyName = "")
	{
		if (string.IsNullOrEmpty(propertyName))
		{
			return null;
		}

		CommandValue<T> commandValue;
		if (!_properties.ContainsKey(propertyName))
		{
			_properties.Add(propertyName, commandValue = new(onAction));
		}
		else
		{
			commandValue = (CommandValue<T>)_properties[propertyName];
		}

		return commandValue.GetProperty<Command<T>>();
	}

	protected ICommand GetCommand(Action onAction, [CallerMemberName] string propertyName = "")
	{
		if (string.IsNullOrEmpty(propertyName))
		{
			return null;
		}

		CommandValue commandValue;
		if (!_properties.ContainsKey(propertyName))
		{
			_properties.Add(propertyName, commandValue = new(onAction));
		}
		else
		{
			commandValue = (CommandValue)_properties[propertyName];
		}

		return commandValue.GetProperty<ICommand>();
	}

	/// <summary>
	/// A property never set reads as default, such as false for a bool, without adding an entry.
	/// </summary>
	protected T GetValue<T>([CallerMemberName] string propertyName = "")
	{
		if (string.IsNullOrEmpty(propertyName))
		{
			return default;
		}

		if (!_properties.ContainsKey(propertyName))
		{
			return default;
		}

		var value = _properties[propertyName];
		return value.GetProperty<T>();
	}

	protected bool SetValue<T>(T value, [CallerMemberName] string propertyName = "") =>
			SetValue(value, null, propertyName);

	protected bool SetValue<T>(T newValue, Action<string, object, object> afterSuccesSet,
		[CallerMemberName] string propertyName = "")
	{
		if (string.IsNullOrEmpty(propertyName))
		{
			return false;
		}

		// A name with no entry starts from default(T), so setting a new property to its default
		// returns false and stores nothing.
		var oldValue = !_properties.ContainsKey(propertyName) ? default : (T)_properties[propertyName].GetProperty<object>();

		if (Equals(oldValue, newValue))
		{
			return false;
		}

		PropertyValue newProperty;

		if (!_properties.ContainsKey(propertyName))
		{
			try
			{
				_properties.Add(propertyName, newProperty = new(oldValue, afterSuccesSet));
			}
			catch
			{
				return false;
			}
		}
		else
		{
			newProperty = (PropertyValue)_properties[propertyName];
		}

		// SetProperty works on a local copy because the value lives in the entry, and the copy is
		// written back only when it changed.
		var tmp = newProperty.Value;

		if (SetProperty(ref tmp, newValue))
		{
			newProperty.Value = tmp;
		}

		// PropertyChanged is raised here under the real property name.
		RaisePropertyChanged(propertyName);

		// The callback receives the property name, the new value and the value before the change.
		newProperty.OnAftersuccessfulSet?.Invoke(propertyName, newValue, oldValue);

		return true;
	}

	/// <summary>
	/// Public so that derived classes and others can announce computed properties such as
	/// ItemCount.
	/// </summary>
	public void RaisePropertyChanged(string propertyName)
	{
		OnPropertyChanged(propertyName);
	}

	private abstract class Property
	{
		public abstract T GetProperty<T>();
	}

	private class PropertyValue : Property
	{
		public PropertyValue(object o, Action<string, object, object> onAfterSuccesfulSet)
		{
			Value = o;
			OnAftersuccessfulSet = onAfterSuccesfulSet;
		}

		public object Value { get; set; }
		public Action<string, object, object> OnAftersuccessfulSet { get; }

		public override T GetProperty<T>() => (T)Value;
	}

	private class CommandValue : Property
	{
		private Command Command { get; }

		public CommandValue(Action onAction)
		{
			Command = new(onAction);
		}

		/// <summary>
		/// Casting through object lets the caller ask for ICommand or the concrete Command type.
		/// </summary>
		public override T GetProperty<T>() => (T)(object)Command;
	}

	private class CommandValue<TCommandArgs> : Property
	{
		private Command<TCommandArgs> Command { get; }

		public CommandValue(Action<TCommandArgs> onAction)
		{
			Command = new(onAction);
		}

		public override T GetProperty<T>() => (T)(object)Command;
	}
}
