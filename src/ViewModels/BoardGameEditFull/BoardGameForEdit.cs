/*
 * Holds one board game as an editable form, with nearly every field read and written through the
 * base class's GetValue and SetValue. Source and IgnorePropertyUpdates are plain auto-properties,
 * so they stay outside that store. Counts, playtimes, age, year, score and weight are kept as
 * strings, so text that is not yet a valid number can stay in the form while it is being edited.
 * SetWeigh changes complexity and weight text in one call, and OnMediaUpdated lets the view
 * refresh after Media's contents change.
 */
using System.Collections.ObjectModel;
using Dradavex.MyBoardGameCollection.Models.System;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels.BoardGameEditFull;

/// <summary>
/// The game edit form: numbers are edited as text and mapped back onto Source by
/// BoardGameEditFullToBoardGameConverter.
/// </summary>
public class BoardGameForEdit : ForEditModel
{
    /// <summary>
    /// The stored game this form was loaded from.
    /// </summary>
    public BoardGame Source { get; set; }

    /// <summary>
    /// Set while the form is filled from the database; the edit screen clears it once loaded.
    /// </summary>
    public bool IgnorePropertyUpdates { get; set; }

    public string CloudId { get => GetValue<string>(); set => SetValue(value); }
    public string CollectionId { get => GetValue<string>(); set => SetValue(value); }
    public string ParentGameId { get => GetValue<string>(); set => SetValue(value); }
    public string Name { get => GetValue<string>(); set => SetValue(value); }
    public string Edition { get => GetValue<string>(); set => SetValue(value); }
    public string NameToSortOn { get => GetValue<string>(); set => SetValue(value); }
    public string Notes { get => GetValue<string>(); set => SetValue(value); }
    public string Description { get => GetValue<string>(); set => SetValue(value); }
    public string ImageUrl { get => GetValue<string>(); set => SetValue(value); }
    public string ImageUrlThumb { get => GetValue<string>(); set => SetValue(value); }
    public string Barcode { get => GetValue<string>(); set => SetValue(value); }
    public string LanguageId { get => GetValue<string>(); set => SetValue(value); }
    public string LoanedByPersonId { get => GetValue<string>(); set => SetValue(value); }
    /// <summary>
    /// The price is text as well, kept apart from its currency, so no number parsing or currency
    /// check happens in this class.
    /// </summary>
    public string PurchasedPrice { get => GetValue<string>(); set => SetValue(value); }
    public string PurchasedPriceCurrency { get => GetValue<string>(); set => SetValue(value); }
    /// <summary>
    /// These fields hold each list of names as one string rather than as an array or collection.
    /// </summary>
    public string AlternativeNamesAsString { get => GetValue<string>(); set => SetValue(value); }
    public string ArtistsAsString { get => GetValue<string>(); set => SetValue(value); }
    public string AwardsAsString { get => GetValue<string>(); set => SetValue(value); }
    public string DesignersAsString { get => GetValue<string>(); set => SetValue(value); }
    public string PublishersAsString { get => GetValue<string>(); set => SetValue(value); }
    public string MinPlayersAsString { get => GetValue<string>(); set => SetValue(value); }
    public string MaxPlayersAsString { get => GetValue<string>(); set => SetValue(value); }
    public string MinPlaytimeAsString { get => GetValue<string>(); set => SetValue(value); }
    public string MaxPlaytimeAsString { get => GetValue<string>(); set => SetValue(value); }
    public string MinAgeAsString { get => GetValue<string>(); set => SetValue(value); }
    public string PublishedYearAsString { get => GetValue<string>(); set => SetValue(value); }
    public string ScoreInPercentAsString { get => GetValue<string>(); set => SetValue(value); }
    public string WeightAsString { get => GetValue<string>(); set => SetValue(value); }
    /// <summary>
    /// Both dates are nullable, so a game that was never bought or loaned holds null instead of a
    /// default date.
    /// </summary>
    public DateTime? PurchasedOn { get => GetValue<DateTime?>(); set => SetValue(value); }
    public DateTime? LoanedOn { get => GetValue<DateTime?>(); set => SetValue(value); }
    public bool IsDigital { get => GetValue<bool>(); set => SetValue(value); }
    /// <summary>
    /// Media is an observable collection, but Tags, Categories, Mechanics and Types are plain
    /// arrays. Changing an array element in place never reaches its setter, so to change those
    /// lists a new array must be assigned.
    /// </summary>
    public ObservableCollection<Media> Media { get => GetValue<ObservableCollection<Media>>(); set => SetValue(value); }
    public Tag[] Tags { get => GetValue<Tag[]>(); set => SetValue(value); }
    public Category[] Categories { get => GetValue<Category[]>(); set => SetValue(value); }
    public Mechanic[] Mechanics { get => GetValue<Mechanic[]>(); set => SetValue(value); }
    public GameType[] Types { get => GetValue<GameType[]>(); set => SetValue(value); }
    public Complexity Complexity { get => GetValue<Complexity>(); set => SetValue(value); }
    public List<Complexity> Complexities { get => GetValue<List<Complexity>>(); set => SetValue(value); }
    public LanguageDependency LanguageDependency { get => GetValue<LanguageDependency>(); set => SetValue(value); }

    /// <summary>
    /// Assigns Complexity first and then WeightAsString, both through their normal setters. The
    /// weight text is stored exactly as given and is not checked against the complexity.
    /// </summary>
    public void SetWeigh(Complexity complexity, string weightText)
    {
        Complexity = complexity;
        WeightAsString = weightText;
    }

    /// <summary>
    /// Tells the view that an item inside Media changed.
    /// </summary>
    public void OnMediaUpdated() => RaisePropertyChanged(nameof(Media));
}
