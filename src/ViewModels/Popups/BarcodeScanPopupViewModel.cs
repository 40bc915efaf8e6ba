/*
 * Drives a scanning popup. Arriving switches both IsAnalyzing and IsScanning on, and the scan
 * result command switches them off and closes the popup. Leaving adds Barcode to the outgoing
 * navigation parameters under "barcode". Barcode is a plain auto-property, and nothing in this
 * class assigns it.
 */
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Objects;
using Dradavex.MyBoardGameCollection.Views.Popups;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class BarcodeScanPopupViewModel : ViewModelBase
{
    public string? Barcode { get; set; }

    public bool IsAnalyzing
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public bool IsScanning
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Both flags are cleared before Close is awaited, so scanning is already off while the popup
    /// closes.
    /// </summary>
    public ICommand BarcodeScannedCommand => GetCommand(async () =>
    {
        IsAnalyzing = false;
        IsScanning = false;
        await Close();
    });

    public BarcodeScanPopupViewModel(INavigationService navigationService, IEventAggregator eventAggregator): base(navigationService, eventAggregator)
    {
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        base.OnNavigatedTo(parameters);
        IsAnalyzing = true;
        IsScanning = true;
    }

    public override void OnNavigatedFrom(INavigationParameters parameters)
    {
        base.OnNavigatedFrom(parameters);
        parameters.Add("barcode", Barcode);
    }
}
