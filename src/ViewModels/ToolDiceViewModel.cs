/*
 * Rolls dice for a fixed set of die sizes, from a two-sided coin flip up to d20. Each tile's
 * command calls DiceRoll with the side count as text. A value is drawn from a DiceValueBag kept
 * per side count and shown in a popup, then prepended to HistoryText so the newest roll appears
 * first.
 */
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Objects;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.Dice;
using Dradavex.MyBoardGameCollection.Views.Popups;
using Microsoft.Maui.Graphics;
using Controls.UserDialogs.Maui;
using Mopups.Services;

namespace Dradavex.MyBoardGameCollection.ViewModels;

public class ToolDiceViewModel :  ViewModelBase
{
    public FormattedString HistoryText {
        get => GetValue<FormattedString>();
        set => SetValue(value);
    }

    public List<DiceForList> DiceItems
    {
        get => GetValue<List<DiceForList>>();
        set => SetValue(value);
    }
    /// <summary>
    /// Keyed by the side-count string; each bag is created on the first roll of that size and
    /// reused for the view model's lifetime.
    /// </summary>
    private readonly Dictionary<string, DiceValueBag> _randomBags = new();

    public ToolDiceViewModel(INavigationService navigationService, IEventAggregator? eventAggregator = null, IUserDialogs? userDialogs = null) : base(navigationService, eventAggregator, userDialogs)
    {
        HistoryText = new FormattedString();
        // Each command starts DiceRoll without awaiting it, and the coin flip is rolled as a
        // two-sided die.
        DiceItems =
        [
            new DiceForList{GlyphName = "\uF178", Text = AppResources.CoinFlip, TappedCommand = new Command(()=> { DiceRoll("2").ConfigureAwait(false); })},
            new DiceForList{GlyphName = "\uF5EB", Text = "d4", TappedCommand = new Command(()=> { DiceRoll("4").ConfigureAwait(false); })},
            new DiceForList{GlyphName = "\uF5EC", Text = "d6", TappedCommand = new Command(()=> { DiceRoll("6").ConfigureAwait(false); })},
            new DiceForList{GlyphName = "\uF5ED", Text = "d8", TappedCommand = new Command(()=> { DiceRoll("8").ConfigureAwait(false); })},
            new DiceForList{GlyphName = "\uF76E", Text = "d10", TappedCommand = new Command(()=> { DiceRoll("10").ConfigureAwait(false); })},
            new DiceForList{GlyphName = "\uF866", Text = "d12", TappedCommand = new Command(()=> { DiceRoll("12").ConfigureAwait(false); })},
            new DiceForList{GlyphName = "\uF5EA", Text = "d20", TappedCommand = new Command(()=> { DiceRoll("20").ConfigureAwait(false); })}
        ];
    }

    private async Task DiceRoll(string numberOfEyesAsString)
    {
        // Text that is not an integer ends the roll with no popup and no history entry.
        if (!int.TryParse(numberOfEyesAsString, out var numberOfEyes)) { return; }
        if (!_randomBags.ContainsKey(numberOfEyesAsString)) { _randomBags.Add(numberOfEyesAsString, new DiceValueBag(numberMin: 1, numberOfEyes: numberOfEyes)); }
        
        var randomBag = _randomBags[numberOfEyesAsString];
        var diceValue = randomBag.Get();

        var popup = new DiceValuePopupPage
        {
            DiceValue = diceValue,
            DiceMax = numberOfEyes
        };
        await MopupService.Instance.PushAsync(popup);
        // History is added only after the popup push has completed.
        AddToHistory(diceValue, numberOfEyesAsString);
    }

    private void AddToHistory(int diceValue, string numberOfEyes)
    {
        var valueText = diceValue.ToString();
        var infoText = $" (1d{numberOfEyes})"; 
        
        // Older entries follow any new one, so the separator goes on the new entry's info text
        // rather than on an earlier one.
        if (HistoryText.Spans.Count > 0)
        {
            infoText +=", ";
        }
        
        // Inserting the info span first and then the value span at index 0 leaves the value before
        // the info. For example, a 5 on d6 gives "5 (1d6)", and a later 2 on d4 makes it "2 (1d4),
        // 5 (1d6)".
        HistoryText.Spans.Insert( 0, new Span
        {
            Text = infoText,
            TextColor = Colors.Gray
        });
        
        HistoryText.Spans.Insert( 0, new Span
        {
            Text = valueText,
            FontAttributes = FontAttributes.Bold
        });
    }
}
