/*
 * Backs the app's "More" screen. It shows six fixed entries that open other pages, commands that
 * open outside links, send email, share the app or open the purchase popup, and a reward-ad flow
 * that extends ad-free time. Choosing an entry runs that entry's own command and then clears the
 * selection. Each arrival on the page refreshes the purchase flag and the ad-free text. The same
 * text is refreshed again after a reward is earned.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Controls.UserDialogs.Maui;
using Microsoft.Maui.Devices;
using Dradavex.MyBoardGameCollection.CloudService;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Interfaces;
using Dradavex.MyBoardGameCollection.Maui;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.MoreList;

namespace Dradavex.MyBoardGameCollection.ViewModels
{
    public class MoreListViewModel : ListViewModel<MoreItem>, ITitle
    {
        public Action<string?>? OnTitleUpdated { get; set; }
        public string? Title => AppResources.More;

        /// <summary>
        /// Holds "-" when there is no projected ad-free end or that end has passed. Otherwise it
        /// holds the long date and long time joined by a space. Only VisualizeReward sets it.
        /// </summary>
        public string AdFreeUntil { get => GetValue<string>(); set => SetValue(value); }

        public ICommand OnWatchRewardVideoCommand => GetCommand(async () => await OnWatchRewardVideo());
        public ICommand OpenRedditCommand => GetCommand(async () => await Helper.OpenBrowser("https://www.reddit.com/r/gamecollectionapp"));
        public ICommand OpenFacebookCommand => GetCommand(async () => await Helper.OpenBrowser("https://www.facebook.com/gamecollectionapp"));
        public ICommand OpenTwitterCommand => GetCommand(async () => await Helper.OpenBrowser("https://www.twitter.com/gamecollectionapp"));
        public ICommand OpenWebsiteCommand => GetCommand(async () => await Helper.OpenBrowser("https://www.gamecollection-site.example"));
        public ICommand OpenEmailCommand => GetCommand(async () => await Helper.SendEmail("support@gamecollection-app.example", "My Board Game Collection"));
        public ICommand ShareCommand => GetCommand(async () => await Share("My Board Game Collection", Helper.GetTranslationText("ShareTitle"), $"{Helper.GetTranslationText("ShareDescription")} https://www.gamecollection-app.example#my-board-game-collection", "https://www.gamecollection-app.example#my-board-game-collection"));
        public ICommand PurchaseCommand => GetCommand(async () => await StartPurchaseProcess());
        public List<MoreItem> OptionItems { get => GetValue<List<MoreItem>>(); set => SetValue(value); }
        /// <summary>
        /// Read from App on every access and never raised on its own, so OnNavigatedTo raises its
        /// change to make bindings pick up a purchase made elsewhere.
        /// </summary>
        public bool HasPurchased => App.HasBoughtPremium;
        /// <summary>
        /// The entries are built in memory and do not change, so they load on the first visit and
        /// are reused while the list is non-empty.
        /// </summary>
        protected override bool RefreshOnNavigatedTo => Items == null || Items.Count == 0;

        public MoreListViewModel(INavigationService navigationService, IUserDialogs userDialogs, IEventAggregator eventAggregator) : base(navigationService, eventAggregator, userDialogs)
        {
        }

        /// <summary>
        /// The await on an already completed task only gives the method an async body. Each entry's
        /// Command starts navigation to its page without awaiting it.
        /// </summary>
        protected override async Task<IEnumerable<MoreItem>?> GetItems()
        {
            await Task.CompletedTask;
            return new List<MoreItem>
            {
                new MoreItem{ IconName = "\uf572", Command = new Command(() => NavigateToAsync(Pages.CollectionList).ConfigureAwait(false)), Title = AppResources.Collections, Description = AppResources.OptionCollectionsDescription
                },
                new MoreItem{ IconName = "\uf59f", Command = new Command(() => NavigateToAsync(Pages.LanguageList).ConfigureAwait(false)), Title = AppResources.Languages, Description = AppResources.OptionLanguagesDescription
                },
                new MoreItem{ IconName = "\uf34e", Command = new Command(() => NavigateToAsync(Pages.LocationList).ConfigureAwait(false)), Title = AppResources.Locations, Description = AppResources.OptionLocationsDescription
                },
                new MoreItem{ IconName = "\uf848", Command = new Command(() => NavigateToAsync(Pages.PersonList).ConfigureAwait(false)), Title = AppResources.People, Description = AppResources.OptionPeopleDescription
                },
                new MoreItem{ IconName = "\uf4f9", Command = new Command(() => NavigateToAsync(Pages.TagList).ConfigureAwait(false)), Title = AppResources.Tags, Description = AppResources.OptionTagsDescription
                },
                new MoreItem{ IconName = "\uf493", Command = new Command(() => NavigateToAsync(Pages.Settings).ConfigureAwait(false)), Title = AppResources.OptionSettings, Description = AppResources.OptionSettingsDescription
                }                
            };
        }

        /// <summary>
        /// Runs on every arrival, even when the items are not reloaded, so the purchase state and
        /// the ad-free text stay current.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            RaisePropertyChanged(nameof(HasPurchased));
            VisualizeReward();
        }

        private async Task StartPurchaseProcess()
        {
            await NavigateToAsync(Popup.Purchase);
        }

        protected override Task OnItemSelected(MoreItem? item)
        {
            // A null argument falls back to the bound SelectedItem. If both are null, nothing
            // runs.
            item ??= SelectedItem;
            if (item == null) return Task.CompletedTask;

            item.Command?.Execute(null);
            // Clearing the selection lets the same entry raise a new selection the next time it is
            // tapped.
            SelectedItem = null;
            return Task.CompletedTask;
        }

        /// <summary>
        /// If no reward ad is ready, a load is requested and availability is checked again. If
        /// there is still none, an info popup is shown and no ad plays.
        /// </summary>
        private async Task OnWatchRewardVideo()
        {
            if (!App.Ads.IsRewardAdAvailable())
            {
                App.Ads.LoadRewardAd();
            }

            if (!App.Ads.IsRewardAdAvailable())
            {
                await ShowInfoPopupAsync(AppResources.Rewards, AppResources.NoRewardsAvailable);
                return;
            }

            // RewardEarned is passed as the callback, so ad-free time is granted only through it.
            App.Ads.ShowReward(RewardEarned);
        }

        /// <summary>
        /// Records the ad-free grant with the event aggregator and then refreshes the displayed end
        /// time. Only iOS preloads the next ad here. On other platforms the load waits until the
        /// next request in OnWatchRewardVideo.
        /// </summary>
        private void RewardEarned()
        {
            App.RewardTracker.EarnedAdFree(EventAggregator);           
            VisualizeReward();            

            if (DeviceInfo.Platform == DevicePlatform.iOS)
               App.Ads.LoadRewardAd();
        }

        private void VisualizeReward()
        {
            if (App.RewardTracker.AddFreeUntilProjected == null || App.RewardTracker.AddFreeUntilProjected < DateTime.Now)
            {
                AdFreeUntil = "-";
                return;
            }
            
            AdFreeUntil = App.RewardTracker.AddFreeUntilProjected.Value.ToLongDateString() + " " + App.RewardTracker.AddFreeUntilProjected.Value.ToLongTimeString();
        }
    }
}
