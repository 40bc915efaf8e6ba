/*
 * Asks the user a yes or no question and reports the answer to the page it returns to.
 * OnNavigatedTo reads the title, text, an optional return key and an extra value. YesCommand sets
 * YesSelected and closes, while the close command leaves it false. OnNavigatedFrom adds the answer
 * under the return key, which defaults to "confirm-result", and passes the extra value back
 * unchanged when it is not empty.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class ConfirmPopupViewModel : ViewModelBase
{
    public bool YesSelected { get; set; }
    public string ReturnKey { get; set; }

    public string Title
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public string Text
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public string ExtraValue
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public ICommand YesCommand => GetCommand(async () => { await Yes(); }, "YesCommand");

    public ICommand ClosePopupCommand => GetCommand(async () => { await NavigationService.GoBackAsync(); }, "ClosePopupCommand");

    public ConfirmPopupViewModel(INavigationService navigationService) : base(navigationService)
    {
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        // Shown in upper case; a missing title stays null.
        Title = GetParameterValue<string>(parameters, "title")?.ToUpperInvariant();
        Text = GetParameterValue<string>(parameters, "text");
        ReturnKey = GetParameterValue(parameters, "return-key", "confirm-result");
        ExtraValue = GetParameterValue<string>(parameters, "extra");
    }

    public override void OnNavigatedFrom(INavigationParameters parameters)
    {
        parameters.Add(ReturnKey, YesSelected);
        if (!string.IsNullOrEmpty(ExtraValue)) parameters.Add("extra", ExtraValue);
    }

    private async Task Yes()
    {
        // Set before closing so the answer is already true when OnNavigatedFrom adds it.
        YesSelected = true;
        await Close();
    }
}
