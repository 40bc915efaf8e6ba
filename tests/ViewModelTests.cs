using Android.StandIn;
using Controls.UserDialogs.Maui;
using Dradavex.MyBoardGameCollection;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Objects;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGamesSearch;
using Dradavex.MyBoardGameCollection.ViewModels.CollectionList;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Mopups.Services;
using Xunit;

namespace Dradavex.MyBoardGameCollection.Tests;

/// <summary>
/// The view models' own rules with the data layer under them, each test on a fresh data folder; their
/// async work runs on the phone's UI thread.
/// </summary>
[Collection("phone")]
public class ViewModelTests : IDisposable
{
    private readonly DataRepository _repo;
    /// <summary>
    /// The events, dialogs and navigation fields are handed to each view model a test builds, so
    /// those view models share them; _dialogs is read back by the assertions.
    /// </summary>
    private readonly IEventAggregator _events = new();
    private readonly Dialogs _dialogs = new();
    private readonly INavigationService _nav = new();

    public ViewModelTests()
    {
        // A new GUID in the folder name keeps data saved by one test out of the next.
        Phone.Install(Path.Combine(Path.GetTempPath(), "vm-tests-" + Guid.NewGuid().ToString("N")));
        // The repository is opened only after Phone.Install, so it is created inside this test's
        // folder.
        _repo = new DataRepository(_events);
        App.ConsentGiven = true;
        Phone.UiThread.Invoke(() =>
        {
            // Popups join the app's window to appear; toasts take their colour from the app's resources.
            var app = Application.Current ?? new Application();
            // Application.Current carries over between tests in the process, so the window is
            // created only by the first test that finds none.
            if (app.Windows.Count == 0)
            {
                app.MainPage = new ContentPage();
                ((Microsoft.Maui.IApplication)app).CreateWindow(null);
            }
            // The colour is set only when missing, so a value already in the app's resources is
            // kept.
            if (!app.Resources.TryGetValue("PrimaryColor", out _))
                app.Resources["PrimaryColor"] = Colors.Blue;
        });
    }

    public void Dispose() => _repo.Dispose();

    /// <summary>Runs on the UI thread and waits until the work it started has settled.</summary>
    private static void OnUi(Action action)
    {
        Phone.UiThread.Invoke(action);
        // Invoke returns once the action has run, but async work it started may still be pending;
        // waiting for idle lets the assertions after OnUi see that work's results.
        Phone.UiThread.WaitIdle(TimeSpan.FromMilliseconds(300), TimeSpan.FromSeconds(20));
    }

    /// <summary>
    /// Saved&lt;T&gt; gives each entity type its own event type for UpsertAsync; only the stored
    /// Item is returned, with the Id the tests then query by.
    /// </summary>
    private async Task<T> Save<T>(T item) where T : Models.Base.UserEntity => (await _repo.UpsertAsync<T, Saved<T>>(item)).Item;

    private class Saved<T> : PubSubEvent<T>;

    [Fact]
    public async Task AnEditWithAnEmptyNameIsRefusedAndAValidOneSaved()
    {
        var ann = await Save(new Person { Name = "Ann" });
        var vm = new PersonEditViewModel(_nav, _repo, _events, _dialogs);
        // The InitializeAsync task is discarded, but OnUi waits for the UI thread to settle, so
        // vm.Item holds Ann when the next line runs.
        OnUi(() => _ = vm.InitializeAsync(new NavigationParameters { { "id", ann.Id } }));

        vm.Item.Name = "";
        // Leaving the page with an empty name must leave "Ann" stored and show a toast that names
        // the Name field.
        OnUi(() => vm.OnNavigatedFrom(new NavigationParameters()));
        Assert.Equal("Ann", (await _repo.GetFirstOrDefaultAsync<Person>(where: x => x.Id == ann.Id)).Name);
        Assert.Contains(_dialogs.Toasts, x => x.Contains(Resources.Strings.AppResources.Name));

        vm.Item.Name = "Anna";
        OnUi(() => vm.OnNavigatedFrom(new NavigationParameters()));
        Assert.Equal("Anna", (await _repo.GetFirstOrDefaultAsync<Person>(where: x => x.Id == ann.Id)).Name);
    }

    [Fact]
    public async Task TheListTitleCountsTheCollectionWithOrWithoutExpansions()
    {
        // The test saves no collections of its own; "Owned" and "Wishlist" must already be in a
        // fresh data folder.
        var owned = await _repo.GetFirstOrDefaultAsync<Collection>(where: x => x.Name == "Owned");
        var catan = await Save(new BoardGame { Name = "Catan", CollectionId = owned.Id });
        await Save(new BoardGame { Name = "Catan: Seafarers", CollectionId = owned.Id, ParentGameId = catan.Id });
        await Save(new BoardGame { Name = "Azul", CollectionId = owned.Id });
        await Save(new BoardGame { Name = "Wingspan", CollectionId = (await _repo.GetFirstOrDefaultAsync<Collection>(where: x => x.Name == "Wishlist")).Id });

        var vm = new BoardGameListViewModel(_nav, _repo, _events, _dialogs);
        AppSettings.SelectedCollectionId = owned.Id;
        // Before a refresh the title is the bare collection name.
        OnUi(() => vm.OnNavigatedTo(new NavigationParameters()));
        Assert.Equal("Owned", vm.Title);

        OnUi(() => vm.RefreshCommand.Execute(null));
        // Owned holds Catan, Seafarers and Azul (Wingspan is in Wishlist): 3 in all, or 2 when
        // Seafarers, which has a ParentGameId, is ignored. The title follows the setting without
        // another refresh.
        AppSettings.IgnoreExpansionsForTotalCount = false;
        Assert.Equal("Owned (3)", vm.Title);
        AppSettings.IgnoreExpansionsForTotalCount = true;
        Assert.Equal("Owned (2)", vm.Title);
    }

    [Fact]
    public void TheSearchFilterComesBackOnlyWhenItChanged()
    {
        // Caller stands for the page under the filter popup and records what the popup hands back.
        var caller = new Caller(_nav);
        var options = Helper.ToString(new SearchOptions { Query = "catan" });
        INavigationParameters Apply(Action<SearchOptions> change)
        {
            var vm = new SearchFilterPopupViewModel(_nav, _repo);
            MopupService.Instance.PushAsync(new BasePopupPage
            {
                BindingContext = vm,
                NavigationParameters = new NavigationParameters { { PopupParams.SearchFilter.Options, options } }
            }).Wait();
            change(vm.SearchOptions);
            OnUi(() => vm.ApplyCommand.Execute(null));
            return caller.Returned;
        }

        // The caller's popup is pushed once; each Apply pushes a new filter popup over it,
        // carrying the same serialized "catan" options.
        OnUi(() => MopupService.Instance.PushAsync(new BasePopupPage { BindingContext = caller }));
        // Applying unchanged options hands back no Options entry.
        Assert.False(Apply(_ => { }).ContainsKey(PopupParams.SearchFilter.Options));

        var returned = Apply(x => x.MaxPlayersAsString = "4");
        Assert.Equal("4", ((string)returned[PopupParams.SearchFilter.Options]).ToObject<SearchOptions>().MaxPlayersAsString);
        // The caller's popup is removed so no popup is left for later tests.
        MopupService.Instance.PopAsync().Wait();
    }

    /// <summary>
    /// In these rows players above 10 become 10 (12 to 10, 14 to 10), and a minimum above its
    /// maximum drops to that maximum (6 to 4, "3,5" to 2). "0", "x" and empty strings are kept.
    /// </summary>
    [Theory]
    [InlineData("3", "12", "1", "3", "3", "10", "1", "3")]
    [InlineData("14", "", "", "", "10", "", "", "")]
    [InlineData("6", "4", "3,5", "2", "4", "4", "2", "2")]
    [InlineData("2", "0", "2.5", "x", "2", "0", "2.5", "x")]
    public void SearchOptionsAreBroughtWithinTheirLimitsWhenSearching(string minPlayers, string maxPlayers, string minWeight, string maxWeight,
        string expectedMinPlayers, string expectedMaxPlayers, string expectedMinWeight, string expectedMaxWeight)
    {
        // Starting the test server points the BoardGameGeek service's requests made by the refresh
        // at the in-process server.
        _ = TestServer.Instance;
        var vm = new BoardGameSearchViewModel(_nav, _repo, _events, _dialogs, new BoardGameGeekCloudService(), new PopupNavigation());
        var options = new SearchOptions { MinPlayersAsString = minPlayers, MaxPlayersAsString = maxPlayers, MinWeightAsString = minWeight, MaxWeightAsString = maxWeight };

        OnUi(() => vm.OnNavigatedTo(new NavigationParameters { { PopupParams.SearchFilter.Options, Helper.ToString(options) } }));
        OnUi(() => vm.RefreshCommand.Execute(null));

        Assert.Equal(
            [expectedMinPlayers, expectedMaxPlayers, expectedMinWeight, expectedMaxWeight],
            new[] { vm.SearchOptions.MinPlayersAsString, vm.SearchOptions.MaxPlayersAsString, vm.SearchOptions.MinWeightAsString, vm.SearchOptions.MaxWeightAsString });
    }

    [Fact]
    public async Task ANewPlaySessionStartsWithItsDefaultsAndIsSavedWithItsGameOnLeaving()
    {
        var catan = await Save(new BoardGame { Name = "Catan" });
        var vm = new PlaySessionEditViewModel(_nav, _events, _dialogs, _repo);
        var before = DateTime.Now;

        OnUi(() => vm.OnNavigatedTo(new NavigationParameters { { "boardgame-id", catan.Id } }));

        // A new session holds 1 play of 30 minutes, marked finished, with the game given by
        // "boardgame-id".
        Assert.Equal((1, 30, true, "Catan"), (vm.Item.NumberOfPlays, vm.Item.MinutesPlayed, vm.Item.HasFinished, vm.Item.SelectedBoardGame?.Name));
        // The start time lies on a full or half hour, 19 to 51 minutes before the test began; for
        // example 9:30 passes for a test started at 10:07, 37 minutes earlier.
        Assert.Contains(vm.Item.PlayedOn.Value.Minute, new[] { 0, 30 });
        Assert.InRange(before - vm.Item.PlayedOn.Value, TimeSpan.FromMinutes(19), TimeSpan.FromMinutes(51));

        // The added player is left unfilled, and the last assertion expects no PlaySessionPlayer
        // row for it while the session itself is stored.
        OnUi(() => vm.AddPlayerCommand.Execute(null));
        OnUi(() => vm.OnNavigatedFrom(new NavigationParameters()));
        var session = await _repo.GetFirstOrDefaultAsync<PlaySession>(where: x => x.PlayedGameId == catan.Id);
        Assert.NotNull(session);
        Assert.Equal(0, await _repo.GetCountAsync<PlaySessionPlayer>());
    }

    /// <summary>The page a popup returns to: keeps what it was given.</summary>
    private class Caller(INavigationService nav) : ViewModelBase(nav)
    {
        public INavigationParameters Returned { get; private set; }

        /// <summary>
        /// The parameters a popup passes back on closing arrive here and are kept for the test to
        /// read.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters) => Returned = parameters;
    }

    /// <summary>Dialogs that keep the toasts shown.</summary>
    private class Dialogs : IUserDialogs
    {
        public List<string> Toasts { get; } = [];

        public IDisposable ShowToast(ToastConfig config)
        {
            // Only toast messages are kept, and the returned handle is null.
            Toasts.Add(config.Message);
            return null;
        }

        public void ShowLoading(string title = null) { }
        public void HideHud() { }
        public IHudDialog Loading(string message = null, string cancelText = null, bool show = true) => null;
        public IDisposable ActionSheet(ActionSheetConfig config) => null;
        /// <summary>
        /// The action sheet answers with its cancel button, as if the user dismissed it.
        /// </summary>
        public Task<string> ActionSheetAsync(string message, string title, string cancel, string destructive, string icon, bool useBottomSheet, CancellationToken cancelToken, params string[] buttons) => Task.FromResult(cancel);
        public IDisposable Alert(string message, string title = null, string okText = null) => null;
        public Task AlertAsync(string message, string title = null, string okText = null) => Task.CompletedTask;
        public Task AlertAsync(AlertConfig config) => Task.CompletedTask;
        public IDisposable Confirm(ConfirmConfig config) => null;
    }
}
