/*
 * Displays a barcode handed over by navigation, reading the "barcode" parameter into Barcode when
 * the view is reached.
 */
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Objects;
using Dradavex.MyBoardGameCollection.Views.Popups;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class BarcodePopupViewModel : ViewModelBase
{
    public string? Barcode
    {
        get => GetValue<string?>();
        set => SetValue(value);
    }

    public BarcodePopupViewModel(INavigationService navigationService) : base(navigationService)
    {
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        base.OnNavigatedTo(parameters);
        // Uses the same key that BarcodeScanPopupViewModel adds to the parameters when it is
        // navigated away from.
        Barcode = GetParameterValue<string?>(parameters, "barcode");
    }
}
