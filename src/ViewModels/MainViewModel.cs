/*
 * Each navigation to the main page starts a database upgrade. If MigrationHelper reports that a
 * migration is needed and the old v1 store is not empty, a loading dialog is shown while the data
 * moves into the EF Core repository. Any error text that comes back is shown, and the dialog is
 * hidden either way. The elapsed time is logged whether or not a migration ran.
 */
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Interfaces;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels;

public class MainViewModel : ViewModelBase
{
    /// <summary>
    /// Kept here because the base constructor takes no repository.
    /// </summary>
    private DataRepository DataRepository { get; }

    public MainViewModel(
        INavigationService navigationService,
        DataRepository dataRepository,
        IEventAggregator eventAggregator,
        global::Controls.UserDialogs.Maui.IUserDialogs userDialogs,
        IPlatformSpecific platformSpecific) : base(navigationService, eventAggregator, userDialogs)
    {
        DataRepository = dataRepository;
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        // Not awaited, so navigation continues while the upgrade runs.
        UpdateDatabase().ConfigureAwait(false);
    }

    private async Task UpdateDatabase()
    {
        var stopwatch = System.Diagnostics.Stopwatch.StartNew();

        Helper.LogDebug("==>> ==>> MainViewModel.UpdateDatabase");

        if (MigrationHelper.NeedsMigrate())
        {
            var oldRepository = new Data.v1.Repository();
            // An empty old store has nothing to move, so no dialog is shown.
            if (!await MigrationHelper.HasEmptyDatabase(oldRepository))
            {
                var progressDialog = UserDialogs.Loading("Upgrading ...");
                try
                {
                    var error = await MigrationHelper.EnsureMigratedToEFCoreDatabaseAsync(oldRepository, DataRepository);

                    if (!String.IsNullOrEmpty(error))
                        ShowError(error);

                    // Keeps the dialog up for another half second after the migration ends.
                    await Task.Delay(500);
                }
                finally
                {
                    // Runs in finally so the dialog closes even if the migration throws.
                    progressDialog.Hide();
                }
            }
        }

        Helper.LogDebug($"MainViewModel.UpdateDatabase took {stopwatch.ElapsedMilliseconds}ms.");
    }
}
