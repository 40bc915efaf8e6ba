using CommunityToolkit.Mvvm.Messaging;
using Controls.UserDialogs.Maui;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Maui;
using Microsoft.Maui.ApplicationModel;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.MultiSelect;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Plugin.MauiMTAdmob;

namespace Dradavex.MyBoardGameCollection.ViewModels.Base;

public abstract class
    ViewModelBase : ModelBase, IDisposable, IQueryAttributable
{
    #region Properties
    protected INavigationParameters NavigationParameters { get; set; }

    string OriginalItemAsJsonString { get; set; }
    #endregion


    #region Shared Services
    public IUserDialogs UserDialogs { get; }

    public IEventAggregator EventAggregator { get; }

    public INavigationService NavigationService { get; }
    #endregion


    #region Commands

    public ICommand CloseCommand => GetCommand(async () => await Close());

    #endregion


    #region Constructor

    protected ViewModelBase(INavigationService navigationService,
        IEventAggregator eventAggregator = null,
        IUserDialogs userDialogs = null)
    {
        NavigationService = navigationService;
        EventAggregator = eventAggregator;
        UserDialogs = userDialogs;

        InitializeViewModel();
    }

    #endregion


    #region Disposable Interface

    public void Dispose()
    {
        DisposeViewModel();
    }

    #endregion



    protected virtual void InitializeViewModel()
    {
    }


    protected virtual void DisposeViewModel()
    {
    }

    protected async Task ShowTextPopup(string title, string[] texts, bool showTranslateButton = true)
    {
        await NavigateToAsync(Popup.Text,
                              new NavigationParameters
                              {
                                  {"title", title?.ToUpperInvariant()},
                                  {"texts", texts},
                                  {
                                      "show-translate",
                                      showTranslateButton
                                  }
                              });
    }

    protected async Task ShowTextPopup(string title, string text, bool showTranslateButton = true)
    {
        await NavigateToAsync(Popup.Text,
                              new NavigationParameters
                              {
                                  {"title", title?.ToUpperInvariant()}, {"text", text},
                                  {
                                      "show-translate",
                                      showTranslateButton
                                  }
                              });
    }

    #region Analytics

    protected void TrackEvent(string eventMessage, Dictionary<string, string> properties = null)
    {
        try
        {
            AnalyticsHelper.SendEvent(eventMessage, properties);
        }
        catch (Exception)
        {
#if DEBUG
            throw;
#endif
        }
    }

    #endregion


    #region Extras


    /// <summary>
    /// Stores Json of given object
    /// </summary>
    protected void TrackChanges(object o)
    {
        OriginalItemAsJsonString = JsonConvert.SerializeObject(o);
    }


    /// <summary>
    /// Compare Json with tracked object
    /// </summary>
    protected bool HasChanges(object o)
    {
        string currentJsonString = JsonConvert.SerializeObject(o);
        return !string.Equals(OriginalItemAsJsonString, currentJsonString, StringComparison.Ordinal);
    }


    /// <summary>
    /// Where the permission state is asked; a host without the platform's permission service sets it.
    /// </summary>
    public static Func<Permissions.BasePermission, Task<PermissionStatus>> PermissionCheck = permission => permission.CheckStatusAsync();

    protected async Task<bool> CheckPermissionAsync<TPermission>()
        where TPermission : Permissions.BasePermission, new()
    {
        var permissions = await PermissionCheck(new TPermission());

        if (permissions == PermissionStatus.Granted)
        {
            return true;
        }

        var result = await Permissions.RequestAsync<TPermission>();

        if (result == PermissionStatus.Granted)
        {
            return true;
        }

        await ShowInfoPopupAsync("Permission", "Need " + typeof(TPermission).Name + " permission");

        return false;
    }


    protected T GetParameterValue<T>(INavigationParameters parameters, string key, T defaultValue = default)
    {
        if (parameters == null)
        {
            parameters = NavigationParameters;
        }

        if (parameters == null)
        {
            return defaultValue;
        }


        if (!parameters.ContainsKey(key))
        {
            return defaultValue;
        }


        var result = parameters.GetValueOrDefault(key);

        if (result is T castValue)
        {
            return castValue;
        }

        return defaultValue;
    }


    protected bool HasParameterValue<T>(INavigationParameters parameters, string key, out T value)
    {
        if (parameters == null)
        {
            parameters = NavigationParameters;
        }


        value = default;

        if (parameters == null)
        {
            return false;
        }

        if (!parameters.ContainsKey(key))
        {
            return false;
        }

        if (parameters.TryGetValue(key, out T resultValue))
        {
            value = resultValue;
            return true;
        }

        value = default(T);
        return false;
    }


    protected bool CheckForMultSelectUpdated<T>(INavigationParameters parameters,
        string prefix,
        List<T> items,
        Func<T, string> getId, Action<T[]> onResult, Action onNew = null)
    {
        if (HasParameterValue(parameters, prefix + "-selected-id-array", out string[] ids))
        {
            var hash = new HashSet<string>(ids);

            var selectedItems = items.Where(x => hash.Contains(getId(x))).ToArray();

            onResult(selectedItems);
            return true;
        }

        if (HasParameterValue(parameters, prefix + "-selected-cancel", out bool cancelled))
        {
            if (cancelled)
            {
                return true;
            }
        }

        if (HasParameterValue(parameters, prefix + "-new", out bool isNew))
        {
            if (isNew)
            {
                if (onNew == null)
                {
                    throw new InvalidDataException("No 'onNew' parameter");
                }

                onNew();
                return true;
            }
        }

        return false;
    }


    protected virtual async Task ShowMultiSelectPopup<T>(List<T> items,
        Func<T, string> getId,
        Func<T, string> getName,
        T[] selectedItems,
        string prefix,
        bool showNew = false)
    {
        var itemsForList = items.Select(x => new SelectItemForList() {Id = getId(x), Text = getName(x)}).ToList();
        var hash = new HashSet<string>((selectedItems ?? []).Select(getId));
        itemsForList.Sort((a, b) =>
        {
            var aIsSelected = hash.Contains(a.Id);
            var bIsSelected = hash.Contains(b.Id);

            if (aIsSelected && !bIsSelected)
            {
                return -1;
            }

            if (!aIsSelected && bIsSelected)
            {
                return 1;
            }

            return string.CompareOrdinal(a.Text, b.Text);
        });

        await NavigateToAsync(Popup.MultiSelect, new NavigationParameters
        {
            {"show-new", showNew},
            {"return-prefix", prefix},
            {"title", AppResources.Select + " " + prefix.ToUpperInvariant()},
            {
                "items-array",
                itemsForList.ToArray()
            },
            {
                "selected-items-array", itemsForList.Where(x => hash.Contains(x.Id)).ToArray()
            }
        });
    }


    protected virtual async Task ShowSingleSelectPopup<T>(List<T> items,
        Func<T, string> getId,
        Func<T, string> getName,
        T selectedItem,
        string prefix,
        bool showNew = false)
    {
        var itemsForList = items.Select(x => new SelectItemForList() {Id = getId(x), Text = getName(x)}).ToList();

        itemsForList.Sort((a, b) => string.CompareOrdinal(a.Text, b.Text));

        await NavigateToAsync(Popup.SingleSelect, new NavigationParameters
        {
            {"show-new", showNew},
            {"return-prefix", prefix},
            {"title", AppResources.Select + " " + prefix.ToUpperInvariant()},
            {
                "items-array",
                itemsForList.ToArray()
            },
            {
                "selected-items-array", itemsForList.FirstOrDefault(x => selectedItem != null && x.Id == getId(selectedItem))
            }
        });
    }


    protected async Task ConfirmDelete(string name, string extraValue = null)
    {
        var parameters = new NavigationParameters
                         {
                             {"title", AppResources.AskDeleteTitle},
                             {
                                 "text",
                                 string.Format(AppResources.AskDeleteDescription, name)
                             },
                             {
                                 "return-key", "delete-item"
                             }
                         };


        if (!string.IsNullOrEmpty(extraValue))
        {
            parameters.Add("extra", extraValue);
        }

        await NavigateToAsync(Popup.Confirm, parameters);
    }


    protected async Task<bool> CheckForItemDeleted(INavigationParameters parameters, Action onDelete,
        Func<Task> afterDelete)
    {
        if (HasParameterValue(parameters, "delete-item", out bool? deleteResult))
        {
            if (deleteResult.HasValue && deleteResult.Value)
            {
                onDelete();
                await afterDelete();

                return true;
            }

            return true;
        }

        return false;
    }


    protected void ShowError(string message)
    {
        ShowToast("Error: " + message, 4);
    }

    #endregion


    internal void ShowToast(string message, int secondsToShow = 4)
    {
        Log("ShowToast: " + message);

        if (UserDialogs == null)
        {
            throw new InvalidDataException("UserDialog is not set. Pass IUserDialog in constructor");
        }

        ToastConfig toastConfig = new ToastConfig
                                  {
                                      Message = message,
                                      Duration = TimeSpan.FromSeconds(secondsToShow),
                                      MessageColor = Colors.White,
                                      BackgroundColor = ResourceHelper.Get<Color>("PrimaryColor")
                                  };

        UserDialogs.ShowToast(toastConfig);
    }


    internal void ShowToast(string message, ToastType toastType)
    {
        ShowToast(message);
    }


    internal async Task<string> ShowSingleSelectPopup(string title, string[] items)
    {
        Log("ShowSingleSelectPopup: " + title);

        string cancelText = AppResources.Cancel;

        if (UserDialogs == null)
        {
            throw new InvalidDataException("UserDialog is not set. Pass IUserDialog in constructor");
        }

        var result = await UserDialogs.ActionSheetAsync(null, title, cancelText, null, null, true, default,
                                                        items);

        if (result == cancelText)
        {
            return null;
        }

        return result;
    }


    public void PublishEvent<TEventType>()
        where TEventType : PubSubEvent, new()
    {
        Log("Publish Event: " + typeof(TEventType).Name + ". Payload Type: None.");
        EventAggregator.GetEvent<TEventType>().Publish();
    }

    public void PublishEvent<TEventType, T>(T eventObject) where TEventType : PubSubEvent<T>, new()
    {
        Log($"Publish Event: {typeof(TEventType).Name}. Payload Type: {eventObject?.GetType().Name}. Payload: {eventObject}");
        EventAggregator.GetEvent<TEventType>().Publish(eventObject);
    }

    public void SubscribeEvent<TEventType>(Action onEvent)
        where TEventType : PubSubEvent, new()
    {
        MessageHelper.Register<TEventType>(this, onEvent);
    }


    public void SubscribeEvent<TEventType, T>(Action<T> onEvent)
        where TEventType : PubSubEvent<T>, new()
    {
        IMessengerExtensions.Register(WeakReferenceMessenger.Default, this, delegate(object r, TEventType message)
        {
            onEvent?.Invoke(message.Parameter);
        });
    }


    public void UnsubscribeEvent<TEventType>(Action onEvent)
        where TEventType : PubSubEvent, new()
    {
        MessageHelper.Unregister<TEventType>(this);
    }

    public void UnsubscribeEvent<TEventType, T>(Action<T> onEvent)
        where TEventType : PubSubEvent<T>, new()
    {
        MessageHelper.Unregister<TEventType>(this);
    }


    protected async Task<INavigationResult> Close(INavigationParameters navigationParameters)
    {
        var result = await NavigationService.GoBackAsync(navigationParameters);
        return result;
    }

    protected async Task<INavigationResult> Close()
    {
        var result = await NavigationService.GoBackAsync();

        if (!result.Success && App.IsRootPage)
        {
            Process.GetCurrentProcess().CloseMainWindow();
        }

        return result;
    }

    protected async Task NavigateToAsync(string page, INavigationParameters navigationParameters = null)
    {
        Log("NavigateTo - Page: " + page);

        var result = await NavigationService.NavigateAsync(page, navigationParameters);

        if (!result.Success)
        {
            Log("Navigation failed: " + result.Exception);
        }
    }

    protected async Task NavigateToReplacingCurrentPageAsync(string page, INavigationParameters navigationParameters = null)
    {
        Log($"NavigateTo - Page: {page}. Parameters: {navigationParameters}");

        page = "../" + page;

        var result = await NavigationService.NavigateAsync(page, navigationParameters);

        if (!result.Success)
        {
            Log("Navigation failed: " + result.Exception);
        }
    }

    protected void ShowInfoPopup(string title, string message)
    {
        Log("ShowInfoPopup - Title: " + title + ". Message: " + message);
        UserDialogs.Alert(message, title);
    }

    protected async Task ShowInfoPopupAsync(string title, string message)
    {
        Log("ShowInfoPopup - Title: " + title + ". Message: " + message);
        await UserDialogs.AlertAsync(message, title);
    }

    protected async Task Share(string chooserTitle, string title, string text, string url)
    {
        var message = new ShareTextRequest
                      {
                          Title = title,
                          Text = text,
                          Uri = url,
                          Subject = title
                      };

        await Microsoft.Maui.ApplicationModel.DataTransfer.Share.RequestAsync(message);
    }

    protected void Log(string s)
    {
        Helper.LogDebug(s);
    }


    public virtual void OnNavigatedFrom(INavigationParameters parameters)
    {
        
    }
    
    public virtual void OnNavigatedTo(INavigationParameters parameters)
    {
        if (App.ConsentGiven == false)
        {
            MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // Because of the animation, wait a small amount of time
                await Task.Delay(500);
                await NavigateToAsync(Popup.Consent);
            });
        }
        else
        {
            CrossMauiMTAdmob.Current.UserPersonalizedAds = true;
        }
    }

    public virtual void OnNavigatingTo(INavigationParameters parameters)
    {
        
    }

    public virtual void Destroy()
    {
        
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query != null)
        {
            NavigationParameters = new INavigationParameters();

            foreach (var item in query)
            {
                NavigationParameters.Add(item.Key, item.Value);
            }
        }
    }
}
