/*
 * Popup base that closes when the background is tapped. It hands NavigationParameters to the bound
 * view model's OnNavigatedTo on showing and OnNavigatedFrom on hiding.
 */
using Microsoft.Maui.Controls;
using Mopups.Pages;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.Views.Base;

public class BasePopupPage : PopupPage
{
	public BasePopupPage()
	{
        CloseWhenBackgroundIsClicked = true;
    }

    public Maui.Navigation.INavigationParameters NavigationParameters
    {
        get; set;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (this.BindingContext is ViewModelBase vm)
        {
            vm.OnNavigatedTo(NavigationParameters);
        }
    }
    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        if (this.BindingContext is ViewModelBase vm)
        {
            // OnNavigatedTo may receive null, but OnNavigatedFrom always gets a parameter set,
            // newly created and empty if none was assigned.
            if (NavigationParameters == null)
                NavigationParameters = new INavigationParameters();
            vm.OnNavigatedFrom(NavigationParameters);
        }
    }
}
