/*
 * Displays a die result in a popup page. DiceMax and DiceValue must be set before it appears,
 * since OnAppearing reads them to choose between a two-face coin display and a numeric label.
 */
using Mopups.Services;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

public partial class DiceValuePopupPage
{
    public int DiceMax { get; set; }
    public int DiceValue { get; set; }

    public DiceValuePopupPage()
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        if (DiceMax == 2)
        {
            DiceValueLabel.IsVisible = false;
            
            CoinFlipLayout.IsVisible = true;

            // A value of 1 darkens tails; any other value, such as 2, darkens heads.
            if (DiceValue == 1)
            {
                TailsLabel.GlyphColor = Colors.Black;
                HeadsLabel.GlyphColor = Colors.LightGray;
            }
            else
            {
                TailsLabel.GlyphColor = Colors.LightGray;
                HeadsLabel.GlyphColor = Colors.Black;
            }
            
            return;
        }
        
        DiceValueLabel.IsVisible = true;
        CoinFlipLayout.IsVisible = false;
        DiceValueLabel.Text = DiceValue.ToString();
    }

    private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
    {
        // Both handlers close the topmost popup on the Mopups stack.
        await MopupService.Instance.PopAsync();
    }

    private async void Button_Clicked(object sender, EventArgs e)
    {
        await MopupService.Instance.PopAsync();
    }
}
