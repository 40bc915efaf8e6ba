/*
 * Collects one line of text from the user and passes it to a callback. The caller must set
 * OnImageSelected before Save runs. Save invokes the callback only when the text has
 * non-whitespace content, and then closes the popup either way, as the close command does.
 */
using System;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class EntryPopupViewModel : ViewModelBase
{
    public string Type { get; private set; }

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

    public ICommand ClosePopupCommand { get; set; }
    public ICommand SaveCommand { get; set; }
    public Action<string> OnImageSelected { get; internal set; }

    public EntryPopupViewModel(INavigationService navigationService) : base(navigationService)
    {
        ClosePopupCommand = new Command(async () => { await NavigationService.GoBackAsync(); });

        SaveCommand = new Command(async () =>
        {
            if (!string.IsNullOrWhiteSpace(Text))
                OnImageSelected.Invoke(Text);

            await NavigationService.GoBackAsync();
        });
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        // Only the title is read from the parameters, in upper case; a missing title stays null.
        Title = GetParameterValue<string>(parameters, "title")?.ToUpperInvariant();
    }
}
