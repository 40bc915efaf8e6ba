/*
 * Application root: the constructor loads language resources, pins the light theme, registers the
 * component license and installs the shell as the main page, and OnStart then finishes startup
 * asynchronously. OnStart records the running instance, refreshes the premium flag, starts
 * analytics and counts the launch. Any exception in those steps swaps the main page for a page
 * showing the error and sends a crash report. Ads and rewards are shared static objects that are
 * built lazily on first access.
 */
using System;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;
using Syncfusion.Licensing;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Maui.Views;
using Dradavex.MyBoardGameCollection.Objects;

namespace Dradavex.MyBoardGameCollection.Maui
{
    public partial class App : Application
    {
        private static AdDirector _ads = null;

        private static RewardTracker _rewards = null;

        /// <summary>
        /// Created on first read and then reused for the rest of the app's lifetime.
        /// </summary>
        public static AdDirector Ads => _ads ??= new AdDirector();

        public static RewardTracker RewardTracker => _rewards ??= RewardTracker.Create();

        public static App Instance { get; private set; }

        public static object UIParent { get; set; }

        /// <summary>
        /// Read once from preferences when App's static members initialize, and false when no value
        /// is stored.
        /// </summary>
        public static bool ConsentGiven { get; set; } = Preferences.Get("consent-given", defaultValue: false);

        /// <summary>
        /// Starts from the cached purchase state so it can be read before OnStart's awaited check
        /// completes.
        /// </summary>
        public static bool HasBoughtPremium { get; set; } = PurchaseHelper.HasPurchasedCached();

        public static bool IsRootPage
        {
            get
            {
                // True only with exactly one page on the navigation stack; with no main page the
                // null count compares unequal to 1, giving false.
                return (Current?.MainPage?.Navigation.NavigationStack.Count == 1);
            }
        }

        public App()
        {
            Helper.LoadResourceLanguage();

            // The light theme is forced here and again on every system theme change, so a switch
            // to dark mode is undone.
            Application.Current.UserAppTheme = AppTheme.Light;
            RequestedThemeChanged += (s, e) =>
            {
                Application.Current.UserAppTheme = AppTheme.Light;
            };

            Helper.LogDebug("App.Constructor");

            SyncfusionLicenseProvider.RegisterLicense("SYNCFUSION_LICENSE_KEY");

            InitializeComponent();
            Helper.LogDebug("App.Constructor B");

            LoadMainPage();
            Helper.LogDebug("App.Constructor C");
        }

        public static void LoadMainPage()
        {
            Current.MainPage = new MainShell();
        }

        protected override async void OnStart()
        {
            Helper.LogDebug("==>> OnInitialized");
            var stopwatch = System.Diagnostics.Stopwatch.StartNew();
            // Instance is set here rather than in the constructor, so it stays null until OnStart
            // runs.
            Instance = this;
            // Each logged time is cumulative since OnStart began, not the cost of that part alone.
            Helper.LogDebug($" = = = = => OnInitialized (part 1) took {stopwatch.ElapsedMilliseconds}ms.");
            try
            {
                Helper.LogDebug($" = = = = => OnInitialized (part 2) took {stopwatch.ElapsedMilliseconds}ms.");

                HasBoughtPremium = PurchaseHelper.HasPurchasedCached();
                Helper.LogDebug($" = = = = => OnInitialized (part 4) took {stopwatch.ElapsedMilliseconds}ms.");

                Helper.LogDebug($" = = = = => OnInitialized (part 5) took {stopwatch.ElapsedMilliseconds}ms.");
                AnalyticsHelper.Initialize();
                Helper.LogDebug($" = = = = => OnInitialized (part 6) took {stopwatch.ElapsedMilliseconds}ms.");

                // The cached value set above covers the wait; this line overwrites it with the
                // awaited result.
                HasBoughtPremium = await PurchaseHelper.HasPurchased();
                Helper.LogDebug($" = = = = => OnInitialized (part 7) took {stopwatch.ElapsedMilliseconds}ms.");

                // This line is skipped whenever an earlier step throws, so a failed start is not
                // counted as a launch.
                AppSettings.LaunchCount++;
                PreventLinkerFromStrippingCommonLocalizationReferences();
                Helper.LogDebug($" = = = = => OnInitialized (part 8) took {stopwatch.ElapsedMilliseconds}ms.");
            }
            catch (Exception ex)
            {
                SetMainPageFromException(ex);

                Helper.LogDebug(ex.ToString());
                AnalyticsHelper.SendCrash(ex, null);
            }
            // These two calls run whether or not startup threw.
            AnalyticsHelper.UpdateCrashlytics();
            AnalyticsHelper.UpdateAnalytics();
            Helper.LogDebug($" = = = = => OnInitialized took {stopwatch.ElapsedMilliseconds}ms.");
        }

        protected override void OnAppLinkRequestReceived(Uri uri)
        {
            base.OnAppLinkRequestReceived(uri);
            Helper.LogDebug("AppLinkRequest: " + uri.ToString());
        }

        /// <summary>
        /// Creates static references to the calendar types so that the linker does not strip them.
        /// </summary>
        public static void PreventLinkerFromStrippingCommonLocalizationReferences()
        {
            _ = new ThaiBuddhistCalendar();
            _ = new GregorianCalendar();
            _ = new PersianCalendar();
            _ = new UmAlQuraCalendar();
        }

        /// <summary>
        /// Builds a bare white page with the exception type name as a bold title and the full
        /// exception text, stack trace included, inside a scroll view. A null exception gets the
        /// fallback title.
        /// </summary>
        private void SetMainPageFromException(Exception ex)
        {
            var layout = new StackLayout()
            {
                Padding = new Thickness(40)
            };

            layout.Children.Add(new Label()
            {
                Text = ex?.GetType()?.Name ?? "Unknown Error encountered",
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
            });
            layout.Children.Add(new ScrollView()
            {
                Content = new Label()
                {
                    Text = $"{ex}",
                    LineBreakMode = LineBreakMode.WordWrap,
                }
            });

            var content = new ContentPage
            {
                Background = Colors.White,
                Content = layout,
            };

            MainPage = content;
        }

        public static void LogUnobservedTaskExceptions()
        {
            TaskScheduler.UnobservedTaskException += (sender, e) =>
            {
            };
        }
    }
}
