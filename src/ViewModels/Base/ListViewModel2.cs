/*
 * Base view model for list pages of T, holding items flat in Items or, when IsGrouped is set, as
 * named groups in GroupedItems with Items rebuilt from them. Refresh can empty both collections
 * first and loads through GetItems or GetGroupedItems. It then refills the bound collections in
 * place or appends to them according to ReplaceItems, and always finishes by clearing IsRefreshing
 * and announcing ItemCount. Add and item selection open EditPage, with the selected item's Id
 * passed as "id". AddItem, DeleteItem and GetOrCreateItem edit single entries in Items and the
 * matching group.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Syncfusion.Maui.ListView;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Models.Base;
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels.Base;

public abstract partial class ListViewModel2<T> : ViewModelBase where T : ForListModel, new()
{
	/// <summary>
	/// Same as the other list base, except navigating to the page refreshes without forcing, so
	/// existing items stay shown until the loaded ones replace them.
	/// </summary>
	protected DataRepository DataRepository { get; }

	/// <summary>
	/// Decides whether Refresh loads groups or a flat list, and whether ItemCount sums group sizes
	/// or counts Items.
	/// </summary>
	protected virtual bool IsGrouped { get; set; }

	protected virtual bool RefreshOnNavigatedTo => false;

	/// <summary>
	/// Called before and after a refresh alters the collections; skipped when the load returns null
	/// or the same instance Items already holds.
	/// </summary>
	public Action OnAddItemsBegin { get; set; }
	public Action OnAddItemsEnd { get; set; }

	public virtual bool IsRefreshing
	{
		get => GetValue<bool>();
		set => SetValue(value);
	}

	/// <summary>
	/// Assigning a new list also raises ItemCount; adding to the existing list does not go through
	/// this setter.
	/// </summary>
	public virtual IList<T> Items
	{
		get => GetValue<IList<T>>();
		set
		{
			SetValue(value);
			OnItemCountUpdated();
		}
	}

	public T SelectedItem
	{
		get => GetValue<T>();
		set
		{
			SetValue(value);
		}
	}

	public virtual IList<ForListGrouped<T>> GroupedItems
	{
		get => GetValue<IList<ForListGrouped<T>>>();
		set
		{
			SetValue(value);
			OnItemCountUpdated();
		}
	}

	protected virtual void OnItemCountUpdated()
	{
		RaisePropertyChanged(nameof(ItemCount));
	}

	/// <summary>
	/// Sums group sizes in grouped mode, for example 4 and 1 giving 5, otherwise counts Items; null
	/// collections give 0.
	/// </summary>
	public int ItemCount => !IsGrouped ? Items?.Count ?? 0 : GroupedItems?.Sum(x => x.Count) ?? 0;

	public ICommand AddCommand => GetCommand(async () => { await Add(); });

	public virtual ICommand RefreshCommand => GetCommand(async () =>
	{
		await Refresh(true);
	});

	/// <summary>
	/// Anything tapped that is not a T becomes null, so OnItemSelected uses SelectedItem instead.
	/// </summary>
	public ICommand ItemTappedCommand =>
		GetCommand<Syncfusion.Maui.ListView.ItemTappedEventArgs>(async o => { await OnItemSelected(o.DataItem as T); });

	public ICommand ItemSelectedCommand => GetCommand<object>(async o =>
	{
		await OnItemSelected(o as T);
	});

	protected ListViewModel2(
		Maui.Navigation.INavigationService navigationService,
		DataRepository dataRepository,
		IEventAggregator eventAggregator = null,
		global::Controls.UserDialogs.Maui.IUserDialogs userDialog = null)
		: this(navigationService, eventAggregator, userDialog)
	{
		DataRepository = dataRepository;
	}

	protected ListViewModel2(
		Maui.Navigation.INavigationService navigationService,
		IEventAggregator eventAggregator = null,
		global::Controls.UserDialogs.Maui.IUserDialogs userDialog = null)
		: base(navigationService, eventAggregator, userDialog)
	{
	}

	/// <summary>
	/// Declared async void as an override, so callers cannot await the refresh it starts.
	/// </summary>
	public override async void OnNavigatedTo(Maui.Navigation.INavigationParameters parameters)
	{
		base.OnNavigatedTo(parameters);
		if (RefreshOnNavigatedTo)
		{
			// Without forcing, items already in the lists stay until the loaded ones replace them.
			await Refresh();
		}
	}

	/// <summary>
	/// A null or empty value makes Add do nothing and makes selection only clear SelectedItem.
	/// </summary>
	protected virtual string EditPage => null;

	protected virtual async Task Add()
	{
		if (string.IsNullOrEmpty(EditPage))
		{
			return;
		}

		await NavigateToAsync(EditPage);
	}

	/// <summary>
	/// Override to return false when a refresh should add to what is shown rather than refill it.
	/// </summary>
	protected virtual bool ReplaceItems() => true;

	protected virtual async Task OnItemSelected(T item)
	{
		item ??= SelectedItem;

		if (item == null)
		{
			return;
		}

		if (!string.IsNullOrEmpty(EditPage))
		{
			await NavigateToAsync(EditPage,
				new Maui.Navigation.NavigationParameters
				{
					{ "id", item.Id }
				});
		}

		SelectedItem = default;
	}

	/// <summary>
	/// The item is put in the group named groupOnKey, creating that group if none matches, and a
	/// null key matches a group named null. Items always receives the item too, and is created as a
	/// one-item list when null.
	/// </summary>
	protected T AddItem(T item, string groupOnKey = null)
	{
		if (IsGrouped)
		{
			GroupedItems ??= new List<ForListGrouped<T>>();

			var group = GroupedItems.FirstOrDefault(x => x.Name == groupOnKey);
			if (group == null)
			{
				GroupedItems.Add(new ForListGrouped<T>(groupOnKey, new() { item }));
			}
			else
			{
				group.Add(item);
			}

			// Mutating a group does not pass through the GroupedItems setter, so bindings are told
			// explicitly.
			RaisePropertyChanged(nameof(GroupedItems));
		}

		if (Items == null)
		{
			Items = new List<T> { item };
		}
		else
		{
			Items.Add(item);
		}

		return item;
	}

	/// <summary>
	/// Each group loses its first entry with the given Id, and so does Items; missing Ids are
	/// ignored and emptied groups are kept.
	/// </summary>
	protected void DeleteItem(string itemId)
	{
		if (GroupedItems is { Count: > 0 })
		{
			foreach (var group in GroupedItems)
			{
				var item = group.FirstOrDefault(x => x.Id == itemId);
				if (item != null)
				{
					group.Remove(item);
				}
			}
		}

		var deleteItem = Items?.FirstOrDefault(x => x.Id == itemId);
		if (deleteItem != null)
		{
			Items?.Remove(deleteItem);
		}
	}

	protected T GetItem(UserEntity entity) => Items?.FirstOrDefault(x => x.Id == entity.Id);

	/// <summary>
	/// Only Id is set on the new item, and AddItem gets no group key, so in grouped mode it lands
	/// in the null-named group.
	/// </summary>
	protected T CreateItem(UserEntity entity)
	{
		var item = new T { Id = entity.Id };

		return AddItem(item);
	}

	/// <summary>
	/// Returns the existing Items entry with the entity's Id, or a newly created and added one.
	/// </summary>
	protected T GetOrCreateItem(UserEntity entity)
	{
		var item = GetItem(entity);
		item ??= CreateItem(entity);

		return item;
	}

	/// <summary>
	/// Even if loading throws, the finally block resets IsRefreshing and re-announces ItemCount.
	/// </summary>
	protected virtual async Task Refresh(bool force = false)
	{
		try
		{
			if (force)
			{
				Items?.Clear();
				GroupedItems?.Clear();
			}

			if (IsGrouped)
			{
				await RefreshAsGroupedList();
			}
			else
			{
				await RefreshAsSimpleList();
			}
		}
		finally
		{
			IsRefreshing = false;
			OnItemCountUpdated();
			Log("Refresh Done");
		}
	}

	/// <summary>
	/// A null result sets GroupedItems to null and leaves Items as it was; in both branches below,
	/// Items is then rebuilt from the groups.
	/// </summary>
	private async Task RefreshAsGroupedList()
	{
		var newItems = await GetGroupedItems();

		if (newItems == null)
		{
			GroupedItems = null;
		}
		else if (newItems != Items)
		{
			OnAddItemsBegin?.Invoke();

			if (ReplaceItems() || GroupedItems == null)
			{
				// An existing grouped list is emptied and refilled rather than replaced, keeping the
				// bound collection instance.
				if (GroupedItems != null)
				{
					GroupedItems.Clear();
					foreach (var item in newItems)
					{
						GroupedItems.Add(item);
					}
				}
				else
				{
					// A first load copies the groups into a new ObservableCollection assigned
					// through the setter, which also raises ItemCount.
					GroupedItems = new ObservableCollection<ForListGrouped<T>>(newItems);
				}

				var allItems = new List<T>();
				foreach (var group in GroupedItems)
				{
					allItems.AddRange(group);
				}

				Items = allItems;
			}
			else
			{
				foreach (var item in newItems)
				{
					GroupedItems.Add(item);
				}

				// Flattens all groups in order into a new list, so Items matches the groups after
				// appending.
				Items = GroupedItems.SelectMany(x => x).ToList();
			}

			OnAddItemsEnd?.Invoke();
		}
	}

	/// <summary>
	/// A null result sets Items to null. The load is ignored when it returns Items itself, because
	/// clearing Items would then also empty the source being copied.
	/// </summary>
	private async Task RefreshAsSimpleList()
	{
		var newItems = await GetItems();

		if (newItems == null)
		{
			Items = null;
		}
		else if (newItems != Items)
		{
			OnAddItemsBegin?.Invoke();

			if (ReplaceItems() || Items == null)
			{
				// An existing list is emptied and refilled, so the loaded items replace the old ones.
				if (Items != null)
				{
					Items.Clear();
					foreach (var item in newItems)
					{
						Items.Add(item);
					}
				}
				else
				{
					Items = new ObservableCollection<T>(newItems);
				}
			}
			else
			{
				// When ReplaceItems returns false, the loaded items are appended after the current
				// ones.
				foreach (var item in newItems)
				{
					Items.Add(item);
				}
			}

			OnAddItemsEnd?.Invoke();
		}
	}
}
