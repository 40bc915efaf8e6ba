/*
 * Tracks ad-free time as one projected end time, stored as JSON in AppSettings. Create loads it.
 * EarnedAdFree pushes the end time six hours later, saves, and publishes the tracker.
 * DoPremiumAction runs a premium action if premium was bought or if enough ad-free minutes can be
 * spent; otherwise it opens the purchase popup. Spending minutes moves the end time earlier and
 * saves at once.
 */
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Objects.Enumerations;

namespace Dradavex.MyBoardGameCollection.Objects;

public class RewardTracker
{
    public const int MinutesAddedPerRewardVideo = 360;

    public static RewardTracker Create()
    {
        var asString = AppSettings.RewardsAsString;
        // With nothing stored, or with JSON that deserialises to null, a fresh tracker with no
        // ad-free time is returned.
        if (string.IsNullOrEmpty(asString))
            return new RewardTracker();

        var rewardTracker = JsonConvert.DeserializeObject<RewardTracker>(asString);

        return rewardTracker ?? new RewardTracker();
    }

    /// <summary>
    /// Ad-free minutes each premium action costs. An action not listed here throws
    /// KeyNotFoundException when a user without premium tries it.
    /// </summary>
    public static readonly Dictionary<PremiumActions, int> _minutesForAction = new()
    {
        { PremiumActions.TrackingViewMoreThenTwo, 30 },
        { PremiumActions.ImageSearch, 60 },
        { PremiumActions.FastJump, 20 },
        { PremiumActions.SortList, 30 },
    };

    /// <summary>
    /// Stored end of the ad-free period; null or a past time means none is left. Only this property
    /// is serialised, because the derived ones carry JsonIgnore.
    /// </summary>
    public DateTime? AddFreeUntilProjected { get; set; }

    [JsonIgnore]
    public long AdFreeTotalMinutesRemaining
    {
        get
        {
            // Rounded total minutes, so 90.6 minutes left gives 91.
            if (AddFreeUntilProjected == null || AddFreeUntilProjected.Value <= DateTime.Now)
                return 0;

            return (long)Math.Round((AddFreeUntilProjected.Value - DateTime.Now).TotalMinutes, 0);
        }
    }

    [JsonIgnore]
    public long AdFreeMinutesRemaining
    {
        get
        {
            // Only the minutes part of the remaining span, 0 to 59: with 2 h 15 m left this gives
            // 15. Each of these getters reads DateTime.Now on its own, so their parts can come
            // from slightly different moments.
            return AddFreeUntilProjected != null && AddFreeUntilProjected.Value > DateTime.Now
                    ? (AddFreeUntilProjected.Value - DateTime.Now).Minutes
                    : 0;
        }
    }

    [JsonIgnore]
    public long AdFreeSecondsRemaining
    {
        get
        {
            return AddFreeUntilProjected != null && AddFreeUntilProjected.Value > DateTime.Now
                    ? (AddFreeUntilProjected.Value - DateTime.Now).Seconds
                    : 0;
        }
    }

    [JsonIgnore]
    public long AdFreeHoursRemaining
    {
        get
        {
            // Whole hours, truncated, so 2 h 59 m gives 2.
            return AddFreeUntilProjected != null && AddFreeUntilProjected.Value > DateTime.Now
                ? (int)(AddFreeUntilProjected.Value - DateTime.Now).TotalHours
                : 0;
        }
    }

    private RewardTracker() { }

    public void EarnedAdFree(IEventAggregator eventAggregator)
    {
        // A missing or expired end time restarts from now, so time already past is not counted.
        // Otherwise the reward stacks: with 30 minutes left, the new end is 6 h 30 m from now.
        if (AddFreeUntilProjected == null || AddFreeUntilProjected < DateTime.Now)
            AddFreeUntilProjected = DateTime.Now;

        AddFreeUntilProjected = AddFreeUntilProjected.Value.AddMinutes(MinutesAddedPerRewardVideo);

        // Saved before publishing, so the stored value already holds the new end time when the
        // message goes out.
        Save();

        Maui.Helpers.MessageHelper.Publish(this);
    }

    private void Save()
    {
        AppSettings.RewardsAsString = JsonConvert.SerializeObject(this);
    }

    private bool UseAdFreeTimeForPremiumAction(PremiumActions premiumAction)
    {
        // The full cost must be available: with 25 minutes left, a 30-minute SortList is refused
        // and nothing is deducted. A null end time gives 0 here, so the Value access below runs
        // only when the end time is set.
        if (AdFreeTotalMinutesRemaining >= _minutesForAction[premiumAction])
        {
            AddFreeUntilProjected = AddFreeUntilProjected.Value.AddMinutes(-_minutesForAction[premiumAction]);
            Save();

            return true;
        }

        return false;
    }

    public bool DoPremiumAction(PremiumActions premiumAction, INavigationService navigationService, Action? onPremiumAction = null)
    {
        // Bought premium skips the ad-free check entirely, so no minutes are spent.
        if (App.HasBoughtPremium)
        {
            if (onPremiumAction is not null)
                onPremiumAction();

            return true;
        }
      
        if (UseAdFreeTimeForPremiumAction(premiumAction))
        {
            if (onPremiumAction is not null)
                onPremiumAction();

            return true;
        }

        // The purchase popup is opened without waiting for the navigation to finish, and the
        // action does not run.
        _ = navigationService.NavigateAsync(Popup.Purchase);

        return false;
    }
}
