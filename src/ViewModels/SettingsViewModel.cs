/*
 * Backs the settings page. Each time the page is shown, the stored AppSettings values are read
 * into bindable properties and copied into private snapshot fields. The pick commands open action
 * sheets that change only the properties. Leaving the page runs SaveSettings, which writes back
 * only the values that differ from their snapshot and publishes invalidation events for the two
 * expansion options. The UI-language pick is the exception: it saves and rebuilds the app at once.
 * Other commands back up the database to a file, restore it from a picked file, run a database
 * re-upgrade helper and open web pages.
 */
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Interfaces;
using Dradavex.MyBoardGameCollection.Maui.Extensions;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Objects;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Device = Microsoft.Maui.Controls.Device;
using DevicePlatform = Microsoft.Maui.Devices.DevicePlatform;

namespace Dradavex.MyBoardGameCollection.ViewModels;

public class SettingsViewModel : ViewModelBase
{
    /// <summary>
    /// Snapshots taken in OnNavigatedTo. SaveSettings compares each bound property with its
    /// snapshot, so unchanged settings are not written and no event is published. The two expansion
    /// fields do the same job even though their names lack the Original suffix.
    /// </summary>
    private Language _defaultLanguageOriginal;
    private string _defaultCurrencyOriginal;
    private string _defaultTranslationLanguageOriginal;
    private bool _defaultSendAnalyticsOriginal;
    private bool _defaultSendCrashlyticsOriginal;
    private bool _ignoreExpansionsForTotalCount;
    private bool _indentExpansions;
        
    public DataRepository DataRepository { get; }

    /// <summary>
    /// Set to true while Restore runs its restore step and back to false in its finally block. The
    /// constructor also starts it at false.
    /// </summary>
    public bool IsLoading
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public string DefaultCurrency
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public string DefaultTranslationLanguage
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public Language DefaultLanguage
    {
        get => GetValue<Language>();
        set => SetValue(value);
    }

    public bool IgnoreExpansionsForTotalCount
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public bool IndentExpansions
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public bool SendAnalytics
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public bool SendCrashlytics
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }


    public ICommand OnRemoveUpgradedDatabaseCommand => GetCommand(async () => await ReUpgradedDatabaseCommand());

    /// <summary>
    /// MigrationHelper.ReUpgradedDatabase reports failure by returning a message. A non-empty
    /// message is shown as an error and the app keeps running. A null or empty one counts as
    /// success.
    /// </summary>
    private async Task ReUpgradedDatabaseCommand()
    {
        try
        {
            var message = await MigrationHelper.ReUpgradedDatabase(DataRepository);
            if (!string.IsNullOrEmpty(message))
            {
                ShowError(message);
                return;
            }
            // Ends the process outright, so no code after this point runs on success.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        catch (Exception e)
        {
            // Exceptions from the helper are shown as an error with their message instead of
            // ending the process.
            ShowError(e.Message);
        }
    }
    
    public ICommand SelectLanguageCommand => GetCommand(SelectLanguage);

    public ICommand SelectTranslationLanguageCommand => GetCommand(SelectTranslationLanguage);
    
    public ICommand SelectCurrencyCommand => GetCommand(SelectCurrency);
    
    public ICommand SelectIgnoreExpansionsForTotalCountCommand => GetCommand(SelectIgnoreExpansionsForTotalCount);
    
    public ICommand SelectIndentExpansionsCommand => GetCommand(SelectIndentExpansions);
    
    public ICommand BackupCommand => GetCommand(async () => await Backup());
    
    public ICommand RestoreCommand => GetCommand(async () => await Restore());

    public ICommand SelectCrashlyticsCommand => GetCommand(SelectCrashlytics);

    public ICommand SelectAnalyticsCommand => GetCommand(SelectAnalytics);
    
    public ICommand ShowMyCollectionsCommand => GetCommand(ShowMyCollections);

    public ICommand ShowMyGameCollectionCommand => GetCommand(ShowMyGameCollection);

    /// <summary>
    /// The task from OpenBrowser is not awaited, so the command returns at once and any failure
    /// while opening is not observed here. The two commands below follow the same pattern.
    /// </summary>
    public ICommand ShowPrivacyPolicyCommand => GetCommand(() =>
    {
        Helper.OpenBrowser("https://www.appmaker.example/my-board-game-collection_privacy-policy/")
            .ConfigureAwait(false);
    });

    public ICommand HelpTranslatingCommand => GetCommand(() =>
    {
        Helper.OpenBrowser("https://translate.appmaker.example/")
            .ConfigureAwait(false);
    });
    
    public ICommand OnWhySyncKilledCommand => GetCommand(() =>
    {
        Helper.OpenBrowser("https://www.appmaker.example/2024/12/11/why-was-cloud-synchronization-removed-from-my-board-game-collection/")
            .ConfigureAwait(false);
    });
    
    public SettingsViewModel(INavigationService navigationService, global::Controls.UserDialogs.Maui.IUserDialogs userDialogs,
        IEventAggregator eventAggregator, DataRepository dataRepository, BoardGameGeekCloudService cloudService) : base(navigationService, eventAggregator, userDialogs)
    {
        DataRepository = dataRepository;

        IsLoading = false;
    }

    /// <summary>
    /// Reloads every setting from AppSettings on each visit. Values saved on an earlier visit
    /// therefore become the new snapshots and are not treated as changes again.
    /// </summary>
    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        DefaultLanguage = _defaultLanguageOriginal = Language.GetLanguageByCode(AppSettings.DefaultLanguageCode);
        // Falls back to the UI language's two-letter code when no translation language is stored.
        // The snapshot keeps the value before upper-casing, while the property gets the
        // upper-cased form.
        DefaultTranslationLanguage = (_defaultTranslationLanguageOriginal = AppSettings.DefaultTranslationLanguage ?? DefaultLanguage.TwoLetterCode)?.ToUpperInvariant();
        // With no stored currency, the currency for the UI language's code is used. Because the
        // same value goes into the snapshot, it is written to AppSettings only if the user picks a
        // different currency.
        DefaultCurrency = _defaultCurrencyOriginal = AppSettings.DefaultCurrency ?? CurrencyHelper.Instance.GetCurrencyForLanguageTwoLetterCode(DefaultLanguage.TwoLetterCode);
        
        IgnoreExpansionsForTotalCount = _ignoreExpansionsForTotalCount = AppSettings.IgnoreExpansionsForTotalCount;
        IndentExpansions = _indentExpansions = AppSettings.IndentExpansions;
        
        SendAnalytics = _defaultSendAnalyticsOriginal = AppSettings.SendAnalytics;
        SendCrashlytics = _defaultSendCrashlyticsOriginal = AppSettings.SendCrashlytics;
    }

    /// <summary>
    /// Apart from a UI-language pick, this is the only point where the pickers' choices are
    /// persisted.
    /// </summary>
    public override void OnNavigatedFrom(INavigationParameters parameters)
    {
        SaveSettings();
    }

    private void SaveSettings()
    {
        if (_defaultCurrencyOriginal != DefaultCurrency)
        {
            AppSettings.DefaultCurrency = DefaultCurrency;
        }

        // The snapshot holds the raw value, so a stored "de" displayed as "DE" counts as changed,
        // and "DE" is written back even if nothing was picked.
        if (_defaultTranslationLanguageOriginal != DefaultTranslationLanguage)
        {
            AppSettings.DefaultTranslationLanguage = DefaultTranslationLanguage;
        }

        // Compares codes rather than Language objects. The ?. turns a null snapshot into a null
        // code, which differs from any non-null current code.
        if (_defaultLanguageOriginal?.Code != DefaultLanguage.Code)
        {
            AppSettings.DefaultLanguageCode = DefaultLanguage.Code;
        }

        if (_ignoreExpansionsForTotalCount != IgnoreExpansionsForTotalCount)
        {
            AppSettings.IgnoreExpansionsForTotalCount = IgnoreExpansionsForTotalCount;
            // Published only on an actual change of this setting, so subscribers are notified only
            // when the counting rule differs.
            PublishEvent<BoardGameCountInvalidatedEvent>();
        }

        if (_indentExpansions != IndentExpansions)
        {
            AppSettings.IndentExpansions = IndentExpansions;
            // Likewise, the list event goes out only when the indent setting really changed.
            PublishEvent<BoardGameListInvalidatedEvent>();
        }

        if (_defaultSendAnalyticsOriginal != SendAnalytics)
        {
            AppSettings.SendAnalytics = SendAnalytics;
        }

        if (_defaultSendCrashlyticsOriginal != SendCrashlytics)
        {
            AppSettings.SendCrashlytics = SendCrashlytics;
        }
    }
    
    /// <summary>
    /// Offers every UI language. Picking one applies it at once: the property is set, settings are
    /// saved, and resources are reloaded before App.LoadMainPage rebuilds the UI. Because of this
    /// order, the new language code is already stored when the resources and rebuilt pages read it.
    /// </summary>
    private void SelectLanguage()
    {
        var actions = new global::Controls.UserDialogs.Maui.ActionSheetConfig();

        // Each option's callback captures its own language, because in C# 5 and later a foreach
        // variable is fresh in every iteration.
        foreach (var language in Language.UiLanguages)
        {
            actions.Options.AddOption(language.Text, () =>
            {
                DefaultLanguage = language;
                SaveSettings();
                Helper.LoadResourceLanguage();

                App.LoadMainPage();
            });
        }

        UserDialogs.ActionSheet(actions);
    }

    private void SelectTranslationLanguage()
    {
        var actions = new global::Controls.UserDialogs.Maui.ActionSheetConfig();

        // Unlike the UI language, a pick here only sets the property. It is stored when the page
        // is left, and the same applies to currency below.
        foreach (var language in CurrencyHelper.Instance.GetLanguageTwoLetterCodes())
        {
            actions.Options.AddOption(language, () =>
            {
                DefaultTranslationLanguage = language;
            });
        }

        UserDialogs.ActionSheet(actions);
    }

    private void SelectCurrency()
    {
        var actions = new global::Controls.UserDialogs.Maui.ActionSheetConfig();

        foreach (var currency in CurrencyHelper.Instance.GetCurrencies())
        {
            actions.Options.AddOption(currency, () =>
            {
                DefaultCurrency = currency;
            });
        }

        UserDialogs.ActionSheet(actions);
    }

    private void SelectIgnoreExpansionsForTotalCount()
    {
        // The analytics event is sent when the sheet opens, not when an answer is chosen.
        // Dismissing the sheet without choosing leaves the value unchanged.
        AnalyticsHelper.SendEvent("SelectIgnoreExpansionsForTotalCount");

        var actions = new global::Controls.UserDialogs.Maui.ActionSheetConfig();

        actions.Options.AddOption(AppResources.Yes, () => IgnoreExpansionsForTotalCount = true);
        actions.Options.AddOption(AppResources.No, () => IgnoreExpansionsForTotalCount = false);

        UserDialogs.ActionSheet(actions);
    }
    
    private void SelectIndentExpansions()
    {
        AnalyticsHelper.SendEvent("SelectIndentExpansions");

        var actions = new global::Controls.UserDialogs.Maui.ActionSheetConfig();

        actions.Options.AddOption(AppResources.Yes, () => IndentExpansions = true);
        actions.Options.AddOption(AppResources.No, () => IndentExpansions = false);

        UserDialogs.ActionSheet(actions);
    }

    private async Task Backup()
    {
        // Returns silently when storage-write permission is not granted.
        if (!await this.CheckPermissionAsync<Permissions.StorageWrite>())
        {
            return;
        }

        // The prompt is pre-filled with a generated filename that the user may edit. Cancelling
        // stops the backup.
        var filenameResult = await UserDialogs.PromptAsync(new()
        {
            Title = AppResources.Backup,
            Text = BackupRestoreHelper.GenerateBackupFilename(),
        });
        if (!filenameResult.Ok)
        {
            return;
        }

        UserDialogs.ShowLoading(Helper.GetTranslationText(AppResources.Backup));
        // The backup runs on a long-running task, off the UI thread. The loading HUD shown just
        // before is hidden on the main thread in finally, whether the backup succeeded or threw.
        await Task.Factory.StartNew(async () =>
        {
            try
            {
                var backupFilename = await BackupRestoreHelper.Backup(DataRepository, filenameResult?.Value);

                // On Windows, the folder holding the backup is opened, and this is dispatched to
                // the main thread. Other platforms are offered the file through Helper.ShareFile.
                if (DeviceInfo.Platform == DevicePlatform.WinUI)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DependencyService.Get<IPlatformSpecific>().OpenBackupFolder();
                    });
                }
                else
                {
                    Helper.ShareFile(AppResources.Backup, backupFilename);
                }
            }
            catch (Exception ex1)
            {
                // A failure is sent to crash analytics, shown as a toast with the exception
                // message, and logged.
                AnalyticsHelper.SendCrash(ex1);
                ShowToast($"Backup Failed: {ex1.Message}", ToastType.Exception);
                Helper.LogDebug(ex1);
            }
            finally
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {   
                    UserDialogs.HideHud();
                });
            }
        }, TaskCreationOptions.LongRunning);
    }

    private async Task Restore()
    {
        // Restore stops early if permission is denied, the picker is cancelled, or the picked file
        // has no name.
        if (!await this.CheckPermissionAsync<Permissions.StorageWrite>())
        {
            return;
        }

        var result = await FilePicker.Default.PickAsync(new PickOptions
        {
        });

        if (result is null
         || string.IsNullOrEmpty(result.FileName))
        {
            return;
        }

        IsLoading = true;

        try
        {
            // RestoreFromStream gets the repository, the event aggregator, the opened stream and
            // the file name. A true result publishes DatabaseRefreshEvent and shows a success
            // toast. A false result shows an error toast.
            if (await BackupRestoreHelper.RestoreFromStream(DataRepository, EventAggregator, await result.OpenReadAsync(), result.FileName))
            {
                EventAggregator.GetEvent<DatabaseRefreshEvent>().Publish();
                    
                ShowToast(AppResources.RestoreDone, ToastType.Success);
            }
            else
            {
                ShowToast("Restore Failed", ToastType.Error);
            }
        }
        catch (Exception e)
        {
            // Exceptions are reported to crash analytics and logged, with no toast.
            AnalyticsHelper.SendCrash(e);
            Helper.LogDebug(e);
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// Same yes/no sheet as the expansion options. The choice is stored when the page is left.
    /// </summary>
    private void SelectCrashlytics()
    {
        var actions = new global::Controls.UserDialogs.Maui.ActionSheetConfig();

        actions.Options.AddOption(AppResources.Yes, () => SendCrashlytics = true);
        actions.Options.AddOption(AppResources.No, () => SendCrashlytics = false);

        UserDialogs.ActionSheet(actions);
    }


    private void SelectAnalytics()
    {
        var actions = new global::Controls.UserDialogs.Maui.ActionSheetConfig();

        actions.Options.AddOption(AppResources.Yes, () => SendAnalytics = true);
        actions.Options.AddOption(AppResources.No, () => SendAnalytics = false);

        UserDialogs.ActionSheet(actions);
    }

    private void ShowMyCollections()
    {
        // Opens the page in the system browser without awaiting the returned task. The next method
        // does the same.
        Microsoft.Maui.ApplicationModel.Browser.OpenAsync("https://www.reddit.com/r/appmaker_mycollections/comments/1c7u35z/what_is_my_collections/")
            .ConfigureAwait(false);
    }

    private void ShowMyGameCollection()
    {
        Microsoft.Maui.ApplicationModel.Browser.OpenAsync("http://play.google.com/store/apps/details?id=com.appmaker.mygamecollection")
            .ConfigureAwait(false);
    }
}
