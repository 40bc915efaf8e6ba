/*
 * Stored board game in table _bg_BoardGame. List fields such as artists, designers and publishers
 * live in single string columns, and array properties convert them on each access. Price and
 * weight are kept as integers scaled by 1000, with floating-point views over them. Properties
 * marked SQLite.Ignore and NotMapped are left out of both SQLite and EF mapping, and those also
 * marked JsonIgnore are left out of Newtonsoft JSON.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using Dradavex.MyBoardGameCollection.Models.Base;
using Dradavex.MyBoardGameCollection.Models.Extended;

namespace Dradavex.MyBoardGameCollection.Models.User;

[Table("_bg_BoardGame")]
public class BoardGame : UserEntity
{
    /// <summary>
    /// Each array view reads by splitting its AsString column through Helper.ConvertFromString and
    /// writes by joining through Helper.ConvertToString, so only the string column is stored.
    /// </summary>
    [SQLite.Ignore, NotMapped, JsonIgnore] public string[]? AlternativeNames { get => Helper.ConvertFromString(AlternativeNamesAsString); set => AlternativeNamesAsString = Helper.ConvertToString(value); }
    public string? AlternativeNamesAsString { get; set; }
    [SQLite.Ignore, NotMapped, JsonIgnore] public string[]? Artists { get => Helper.ConvertFromString(ArtistsAsString); set => ArtistsAsString = Helper.ConvertToString(value); }
    public string? ArtistsAsString { get; set; }
    public int AveragePlayTimeInMinutesLow { get; set; }
    public int AveragePlayTimeInMinutesHigh { get; set; }
    [SQLite.Ignore, NotMapped, JsonIgnore] public string[]? Awards { get => Helper.ConvertFromString(AwardsAsString); set => AwardsAsString = Helper.ConvertToString(value); }
    public string? AwardsAsString { get; set; }
    public string? Barcode { get; set; }
    public string? CloudId { get; set; }
    public string? CollectionId { get; set; }
    public string? ComplexityId { get; set; }
    public string? Description { get; set; }
    [SQLite.Ignore, NotMapped, JsonIgnore] public string[]? Designers { get => Helper.ConvertFromString(DesignersAsString); set => DesignersAsString = Helper.ConvertToString(value); }
    public string? DesignersAsString { get; set; }
    public string? ImageUrl { get; set; }
    public string? ImageUrlThumb { get; set; }
    public bool IsDigital { get; set; }
    public bool IsFavorite { get; set; }
    public int LanguageDependency { get; set; }
    public string? LanguageId { get; set; }
    public int MinimumAge { get; set; }
    public string? Name { get; set; }
    public string? NameToSortOn { get; set; }
    public string? Notes { get; set; }
    public int NumberOfPlayersMinimum { get; set; }
    public int NumberOfPlayersMaximum { get; set; }
    public string? ParentGameId { get; set; }
    public int PublishedYear { get; set; }
    [SQLite.Ignore, NotMapped, JsonIgnore] public string[]? Publishers { get => Helper.ConvertFromString(PublishersAsString); set => PublishersAsString = Helper.ConvertToString(value); }
    public string? PublishersAsString { get; set; }
    /// <summary>
    /// Not nullable here, unlike BoardGameDetail.PurchasedOn, so an unset purchase date is
    /// DateTime.MinValue.
    /// </summary>
    public DateTime PurchasedOn { get; set; }
    public string? PurchasedPriceCurrency { get; set; }
    /// <summary>
    /// Decimal view of the scaled column: 2.5 is stored as 2500 and read back as 2500 / 1000f. The
    /// setter truncates through the int cast, so 1.2345 stores 1234.
    /// </summary>
    [SQLite.Ignore, NotMapped, JsonIgnore] public float PurchasedPrice { get => PurchasedPrice_x1000 / 1000f; set => PurchasedPrice_x1000 = (int)(value * 1000); }
    public long PurchasedPrice_x1000 { get; set; }
    public int ScoreInPercent { get; set; }
    public int Weight_x1000 { get; set; }
    /// <summary>
    /// Weight read from the scaled column: 2500 gives 2.5. The division is done in float before
    /// widening to double, and the setter truncates, so 3.4567 stores 3456.
    /// </summary>
    [SQLite.Ignore, NotMapped, JsonIgnore] public double Weight { get => Weight_x1000 / 1000f; set => Weight_x1000 = (int)(value * 1000); }

    /// <summary>
    /// Media and LinkItems are not stored with the game row; they stay null until code assigns
    /// them.
    /// </summary>
    [SQLite.Ignore, NotMapped, JsonIgnore] public List<Media>? Media { get; set; }

    [SQLite.Ignore, NotMapped, JsonIgnore] public List<BoardGameLink>? LinkItems { get; set; }

    public string? Edition { get; set; }
    public string? LoanedByPersonId { get; set; }
    public DateTime LoanedOn { get; set; }

    /// <summary>
    /// These id-list strings are left out of SQLite and EF mapping, but they have no JsonIgnore, so
    /// they still go into JSON.
    /// </summary>
    [SQLite.Ignore, NotMapped]
    public string? TagIdsAsString { get; set; }
    [SQLite.Ignore, NotMapped]
    public string? TypeIdsAsString { get; set; }
    [SQLite.Ignore, NotMapped]
    public string? CategoryIdsAsString { get; set; }
    [SQLite.Ignore, NotMapped]
    public string? MechanicIdsAsString { get; set; }

    public override string ToString() => $"Name: {Name}. CloudId: {CloudId}.";
}
