/*
 * Records the user's consent: Yes stores a "consent-given" preference and sets App.ConsentGiven
 * before closing, and the more-info command opens the terms page in a browser.
 */
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Maui;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class ConsentPopupViewModel : ViewModelBase
{
    public ICommand YesCommand => GetCommand(async () =>
    {
        // The preference keeps the choice across app runs, and the static flag serves the running
        // app.
        Microsoft.Maui.Storage.Preferences.Set("consent-given", true);
        App.ConsentGiven = true;
        await Close();
    }, "YesCommand");

    public ICommand MoreInfoCommand => GetCommand(async () => { await Helper.OpenBrowser("https://www.app.example/eula/"); }, "MoreInfoCommand");

    public ConsentPopupViewModel(INavigationService navigationService) : base(navigationService)
    {
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
    }
}
