using Dradavex.MyBoardGameCollection.Models.User;

namespace Dradavex.MyBoardGameCollection.Data.Objects;

/// <summary>
/// The pick lists of the play session edit screen; names typed that are not in them yet are saved
/// through DataRepository and added.
/// </summary>
public class SupportingDataForPlaySessionEdit
{
    public DataRepository DataRepository { get; set; }
    public List<Collection> Collections { get; set; }
    public List<Location> Locations { get; set; }
    public List<BoardGame> BoardGames { get; set; }
    public List<Person> Persons { get; set; }
    public List<string> Colors { get; set; }

    public Location GetLocationById(string id) => Locations?.FirstOrDefault(x => x.Id == id);

    public BoardGame GetBoardGameById(string id) => BoardGames?.FirstOrDefault(x => x.Id == id);

    /// <summary>
    /// Matches the titles as shown, which may carry edition and collection ("Name - Edition (Collection)").
    /// </summary>
    public BoardGame GetBoardGameByName(string name) =>
        BoardGames?.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));

    public async Task<Location> GetOrCreateLocationByName(string name)
    {
        var location = Locations.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));

        if (location == null)
        {
            location = (await DataRepository.UpsertAsync<Location, LocationSavedEvent>(new Location { Name = name })).Item;
            Locations.Add(location);
        }

        return location;
    }

    public async Task<Person> GetOrCreatePersonByName(string name)
    {
        var person = Persons.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));

        if (person == null)
        {
            person = (await DataRepository.UpsertAsync<Person, PersonSavedEvent>(new Person { Name = name })).Item;
            Persons.Add(person);
        }

        return person;
    }
}
