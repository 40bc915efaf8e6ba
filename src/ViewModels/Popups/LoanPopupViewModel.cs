/*
 * Records that a board game was lent to a person. OnNavigatedTo reads the game id and name, loads
 * the stored persons with the New.PERSON entry placed first, and sets the loan date to today.
 * Picking a person goes through CheckForNew, which can first create a new person. Save writes the
 * person id and date onto the game only when a person is chosen and the game is found, and closes
 * the popup in every case.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Controls.UserDialogs.Maui;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class LoanPopupViewModel : ViewModelBase
{
    /// <summary>
    /// Set from the "boardgame-id" parameter and used by Save to find the game to update.
    /// </summary>
    private string BoardgameId { get; set; }

    private DataRepository DataRepository { get; }

    public string Title
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public List<Person> Persons
    {
        get => GetValue<List<Person>>();
        set => SetValue(value);
    }

    public Person LoanedBy
    {
        get => GetValue<Person>();
        // Choosing the New.PERSON entry lets the user enter a name and store a new person; the
        // list is then reloaded and the result set as the value, on the UI thread after the null
        // that the reload sets.
        set => this.CheckForNew<Person, PersonSavedEvent>(DataRepository, value, Persons, AppResources.LoanedBy, AppResources.Name,
            x => new Person { Name = x },
            items =>
            {
                // Clearing first makes the list change twice, so bound pickers see a fresh list
                // even when the reload returns equal contents.
                Persons = null;
                Persons = items;
            }).ContinueWith(item => SetValue(item.Result), TaskScheduler.FromCurrentSynchronizationContext());
    }

    public DateTime LoanedOn
    {
        get => GetValue<DateTime>();
        set => SetValue(value);
    }

    public ICommand ClosePopupCommand => GetCommand(async () => { await NavigationService.GoBackAsync(); }, "ClosePopupCommand");

    public ICommand SaveCommand => GetCommand(async () => { await Save(); }, "SaveCommand");

    public LoanPopupViewModel(INavigationService navigationService, DataRepository dataRepository, IUserDialogs userDialogs) : base(navigationService, userDialogs: userDialogs)
    {
        DataRepository = dataRepository;
    }

    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        base.OnNavigatedTo(parameters);

        BoardgameId = GetParameterValue<string>(parameters, "boardgame-id");
        Title = GetParameterValue<string>(parameters, "boardgame-name");

        // New.PERSON leads the list so the picker always offers creating a person, even when none
        // is stored.
        Persons = (await DataRepository.GetAsync<Person>()).LeadWith(New.PERSON);

        // Only the date part of local time is kept, so a loan entered at 15:30 is stored as
        // midnight of that day.
        LoanedOn = DateTime.Now.Date;
    }

    private async Task Save()
    {
        // With nobody chosen nothing is saved, and the popup simply closes.
        if (LoanedBy != null)
        {
            var boardGame = await DataRepository.GetByIdAsync<BoardGame>(BoardgameId, writeable: true);

            if (boardGame != null)
            {
                boardGame.LoanedByPersonId = LoanedBy?.Id;
                boardGame.LoanedOn = LoanedOn;

                // Stored without sending the saved event.
                await DataRepository.UpsertAsync<BoardGame, BoardGameSavedEvent>(boardGame, sendEvent: false);
            }
        }

        await NavigationService.GoBackAsync();
    }
}
