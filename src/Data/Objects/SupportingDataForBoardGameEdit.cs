/*
 * Carries the lists the game edit screen offers for picking: currencies as plain strings, and
 * collections, complexities, games, languages, language dependencies and persons as model rows.
 */
using Dradavex.MyBoardGameCollection.Models.System;
using Dradavex.MyBoardGameCollection.Models.User;

namespace Dradavex.MyBoardGameCollection.Data.Objects;

/// <summary>
/// The pick lists of the game edit screen.
/// </summary>
public class SupportingDataForBoardGameEdit
{
    /// <summary>
    /// Currencies is the only list of bare text; every other list holds whole model rows.
    /// </summary>
    public List<string> Currencies { get; set; }
    public List<Collection> Collections { get; set; }
    public List<Complexity> Complexities { get; set; }
    public List<BoardGame> Games { get; set; }
    public List<Language> Languages { get; set; }
    public List<LanguageDependency> LanguageDependencies { get; set; }
    public List<Person> Persons { get; set; }
}
