/*
 * Builds the MAUI application: a single builder chain turns on the ad, compatibility, Syncfusion,
 * SkiaSharp, dialog and popup plugins, adds the icon fonts, and registers services, view models
 * and Shell routes. The built app then hands its service provider to ServiceHelper and blocks
 * until the database is in place before returning. The three Register methods are extension
 * methods that return the same builder so they can be chained. Route registration writes to the
 * global Shell routing table instead of the builder.
 */
using SkiaSharp.Views.Maui.Controls.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Controls.Compatibility.Hosting;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Hosting;
using Mopups.Hosting;
using Mopups.Services;
using Syncfusion.Maui.Core.Hosting;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.Views;
using Dradavex.MyBoardGameCollection.Views.Popups;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Interfaces;
using Dradavex.MyBoardGameCollection.Dependencies.Android;
using Plugin.MauiMTAdmob;
using Controls.UserDialogs.Maui;
using Dradavex.MyBoardGameCollection.Objects;

namespace Dradavex.MyBoardGameCollection.Maui
{
    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp()
        {
            var builder = MauiApp.CreateBuilder(useDefaults: true);

            builder
                .UseMauiApp<App>()
                .UseMauiMTAdmob()
                .UseMauiCompatibility()
                .ConfigureSyncfusionCore()
                .UseSkiaSharp()
                .UseUserDialogs(() => { })
                .ConfigureFonts(fonts =>
                {
                    // The second argument is the alias that XAML uses as FontFamily, so renaming
                    // it breaks any reference to that alias.
                    fonts.AddFont("materialdesignicons-webfont.ttf", "icon-font");
                    fonts.AddFont("fa-brands-400.ttf", "icon-font-fab");
                })
                .RegisterServices()
                .RegisterViewModels()
                .RegisterRoutes()
                .ConfigureMopups();
            // The app is returned only after InitializeApp finishes, so startup waits on the
            // database work.
            return InitializeApp(builder.Build());
        }

        /// <summary>
        /// Takes the already-built app, so the service container is fixed at this point and no
        /// further registrations can be added.
        /// </summary>
        private static MauiApp InitializeApp(MauiApp app)
        {
            ServiceHelper.Initialize(app.Services);
            // The database and its default data exist before the first page lists anything.
            app.Services.GetRequiredService<DataRepository>().EnsureDatabaseExists().Wait();
            return app;
        }

        /// <summary>
        /// Every view model is registered as transient, so each resolve builds a new instance and
        /// no view model state carries over between resolves.
        /// </summary>
        public static MauiAppBuilder RegisterViewModels(this MauiAppBuilder mauiAppBuilder)
        {
            mauiAppBuilder.Services
                .AddTransient<BoardGameListViewModel>()
                .AddTransient<BoardGameSearchViewModel>()
                .AddTransient<MoreListViewModel>()
                .AddTransient<SettingsViewModel>()
                .AddTransient<PlaySessionEditViewModel>()
                .AddTransient<PlaySessionListViewModel>()
                .AddTransient<PersonEditViewModel>()
                .AddTransient<PersonListViewModel>()
                .AddTransient<LocationListViewModel>()
                .AddTransient<LocationEditViewModel>()
                .AddTransient<BoardGameDetailViewModel>()
                .AddTransient<BoardGameEditViewModel>()
                .AddTransient<CollectionListViewModel>()
                .AddTransient<CollectionEditViewModel>()
                .AddTransient<TagListViewModel>()
                .AddTransient<TagEditViewModel>()
                .AddTransient<LanguageListViewModel>()
                .AddTransient<LanguageEditViewModel>()
                .AddTransient<ToolListViewModel>()
                .AddTransient<ToolHealthTrackerViewModel>()
                .AddTransient<ToolDiceViewModel>()
                .AddTransient<SearchFilterPopupViewModel>()
                .AddTransient<BarcodeScanPopupViewModel>()
                .AddTransient<PurchasePopupViewModel>()
                .AddTransient<ConsentPopupViewModel>()
                .AddTransient<ImagePopupViewModel>()
                .AddTransient<TextPopupViewModel>()
                .AddTransient<EntryPopupViewModel>()
                .AddTransient<RedditPostsPopupViewModel>()
                .AddTransient<CommentsPopupViewModel>()
                .AddTransient<SelectImagePopupViewModel>()
                .AddTransient<CarouselPopupViewModel>()
                .AddTransient<VideosPopupViewModel>()
                .AddTransient<RecommendedPopupViewModel>()
                .AddTransient<FilterPopupViewModel>()
                .AddTransient<MultiSelectPopupViewModel>()
                .AddTransient<SingleSelectPopupViewModel>()
                .AddTransient<BarcodePopupViewModel>()
                .AddTransient<ConfirmPopupViewModel>()
                .AddTransient<MediaEditPopupViewModel>()
                .AddTransient<MediaListPopupViewModel>()
                .AddTransient<LoanPopupViewModel>()
                .AddTransient<StatisticsPopupViewModel>();

            return mauiAppBuilder;
        }

        /// <summary>
        /// The singletons here are built once and shared by every consumer, while
        /// BoardGameGeekCloudService is transient, so each consumer gets its own instance.
        /// IUserDialogs is bound to the existing UserDialogs.Instance rather than a new object, and
        /// IAd resolves to Objects.Ad.
        /// </summary>
        public static MauiAppBuilder RegisterServices(this MauiAppBuilder mauiAppBuilder)
        {
            mauiAppBuilder.Services
                .AddSingleton<PopupNavigation>()
                .AddSingleton<DataRepository>()
                .AddTransient<BoardGameGeekCloudService>()
                .AddSingleton<IEventAggregator>()
                .AddSingleton<INavigationService>()
                .AddSingleton<IUserDialogs>(UserDialogs.Instance)
                .AddSingleton<IAd, Objects.Ad>();

            // This registration goes to the DependencyService locator, not to the builder's
            // container, so IPlatformSpecific is reached through DependencyService.Get rather than
            // through constructor injection.
            DependencyService.Register<IPlatformSpecific, PlatformSpecific>();

            return mauiAppBuilder;
        }

        /// <summary>
        /// Touches only the static Shell routing table, which is process-wide; the builder passes
        /// through unchanged so the chain can continue.
        /// </summary>
        public static MauiAppBuilder RegisterRoutes(this MauiAppBuilder mauiAppBuilder)
        {
            // Each route is registered independently of the others, so the order of this list has
            // no effect.
            RegisterRoute<BoardGameListPage>();
            RegisterRoute<BoardGameSearchPage>();
            RegisterRoute<MoreListPage>();
            RegisterRoute<SettingsPage>();
            RegisterRoute<PlaySessionEditPage>();
            RegisterRoute<PlaySessionListPage>();
            RegisterRoute<PersonEditPage>();
            RegisterRoute<PersonListPage>();
            RegisterRoute<LocationListPage>();
            RegisterRoute<LocationEditPage>();
            RegisterRoute<BoardGameDetailPage>();
            RegisterRoute<BoardGameEditPage>();
            RegisterRoute<CollectionListPage>();
            RegisterRoute<CollectionEditPage>();
            RegisterRoute<TagListPage>();
            RegisterRoute<TagEditPage>();
            RegisterRoute<LanguageListPage>();
            RegisterRoute<LanguageEditPage>();
            RegisterRoute<ToolListPage>();
            RegisterRoute<ToolHealthTrackerPage>();
            RegisterRoute<ToolDicePage>();
            RegisterRoute<SearchFilterPopupPage>();
            RegisterRoute<BarcodeScanPopupPage>();
            RegisterRoute<BarcodePopupPage>();
            RegisterRoute<PurchasePopupPage>();
            RegisterRoute<ConsentPopupPage>();
            RegisterRoute<ImagePopupPage>();
            RegisterRoute<TextPopupPage>();
            RegisterRoute<EntryPopupPage>();
            RegisterRoute<RedditPostsPopupPage>();
            RegisterRoute<CommentsPopupPage>();
            RegisterRoute<CarouselPopupPage>();
            RegisterRoute<VideosPopupPage>();
            RegisterRoute<RecommendedPopupPage>();
            RegisterRoute<FilterPopupPage>();
            RegisterRoute<SingleSelectPopupPage>();
            RegisterRoute<MultiSelectPopupPage>();
            RegisterRoute<ConfirmPopupPage>();
            RegisterRoute<MediaEditPopupPage>();
            RegisterRoute<MediaListPopupPage>();
            RegisterRoute<LoanPopupPage>();
            RegisterRoute<StatisticsPopupPage>();
            RegisterRoute<SelectImageDialogPage>();

            return mauiAppBuilder;
        }

        /// <summary>
        /// Registers T under its simple type name, so navigating to "BoardGameDetailPage" builds a
        /// BoardGameDetailPage. Two pages that share a simple name in different namespaces would
        /// map to the same route.
        /// </summary>
        public static void RegisterRoute<T>()
        {
            Routing.RegisterRoute(typeof(T).Name, typeof(T));
        }
    }
}
