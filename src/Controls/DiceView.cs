/*
 * Turns the grid into a tappable random picker: each tap flashes random options for a while, then
 * settles on one drawn from a bag that holds three entries per option. Options are built only when
 * DiceMaxEyes is 2, as a green half and a red half. For any other value no options exist and taps
 * do nothing. An option is highlighted by padding its black ContentView, so a black frame appears
 * around its colored content.
 */
using Dradavex.MyBoardGameCollection.Extensions;

namespace Dradavex.MyBoardGameCollection.Controls;

public class DiceView : Microsoft.Maui.Controls.Compatibility.Grid
{
    public static readonly BindableProperty DiceMaxEyesProperty =
        BindableProperty.Create(
            nameof(DiceMaxEyes),
            typeof(int),
            typeof(DiceView),
            null,
            propertyChanged: HandleDiceMaxEyesChanged);
    
    private static void HandleDiceMaxEyesChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        if (bindable is DiceView diceView)
        {
            diceView.DiceMaxEyes = (int)newvalue;
            diceView.Initialize();
        }
    }
    
    public int DiceMaxEyes
    {
        get => (int)GetValue(DiceMaxEyesProperty);
        set => SetValue(DiceMaxEyesProperty, value);
    }

    private int _previousValue = -1;
    
    private readonly Random _random = new();
    /// <summary>
    /// Holds option indices. Drawing removes an entry, so the three entries per option limit how
    /// often one result can repeat before the bag is refilled.
    /// </summary>
    private readonly List<int> _bag = [];
    private readonly List<ContentView> _options = [];
    
    public DiceView()
    {
        GestureRecognizers.Add(new TapGestureRecognizer
        {
            Command = new Command(async () => await SelectRandomValue()),
        });
    }

    /// <summary>
    /// Discards bag entries, options and child views before rebuilding for the new DiceMaxEyes
    /// value.
    /// </summary>
    private void Initialize()
    {
        _bag.Clear();
        _options.Clear();
        Children.Clear();
        if (DiceMaxEyes == 2)
        {
            InitializeTwo();
        }
        
        FillRandomBag();
    }

    private void InitializeTwo()
    {
        RowSpacing = 0;
        ColumnSpacing = 0;
        ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        // Index 0 in _options is the green half and index 1 the red half; bag entries refer to
        // these indices.
        _options.Add(this.Add(new ContentView
        {
            Background = Colors.Black,
            Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Background = Colors.Green
            }
        }, 0, 0, 1, 1));

        _options.Add(this.Add(new ContentView
        {
            Background = Colors.Black,
            Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Background = Colors.Red
            }
        }, 0, 1, 1, 1));
    }

    private void FillRandomBag()
    {
        for (var i = 0; i < _options.Count; i++)
        {
            for (var j = 0; j < 3; j++)
            {
                _bag.Add(i);
            }
        }
    }

    private async Task SelectRandomValue()
    {
        if (_bag.Count == 0)
        {
            return;
        }
        if (_previousValue >= 0)
        {
            _options[_previousValue].Padding = new Thickness(0);
        }

        var previousWheelValue = -1;
        // Twelve flashes, with delays growing from 150 ms to 425 ms, take 3450 ms in all; the
        // flashes read the bag without removing from it.
        for (var i = 0; i < 12; i++)
        {
            if (previousWheelValue >= 0)
            {
                _options[previousWheelValue].Padding = new Thickness(0);
            }

            var wheelValue = GetRandomValueForWheel();
            previousWheelValue = wheelValue;
            _options[wheelValue].Padding = new Thickness(4);
            await Task.Delay(150 + i * 25);
        }

        var randomPosition = _random.Next(0, _bag.Count);
        var randomValue = _bag[randomPosition];
        _bag.RemoveAt(randomPosition);

        _options[randomValue].Padding = new Thickness(5);
        _previousValue = randomValue;

        // With two options the threshold is 2 / 2 + 1 = 2. A full bag of six allows five draws,
        // leaving one entry, which triggers a refill to seven.
        if (_bag.Count >= _options.Count / 2 + 1)
        {
            return;
        }

        FillRandomBag();
    }

    private int GetRandomValueForWheel()
    {
        var position = _random.Next(0, _bag.Count);
        return _bag[position];
    }
}
