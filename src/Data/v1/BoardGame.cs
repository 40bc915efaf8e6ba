/*
 * Holds one row of the version 1 table named BoardGame, which Repository.GetAll fills because it
 * looks the table up by class name. A database without that table yields no rows rather than an
 * error. sqlite-net fills each property from the column of the same name, so renaming a property
 * here leaves it at its default when old rows are read.
 */
namespace Dradavex.MyBoardGameCollection.Data.v1;

/// <summary>
/// A game row of the version 1 database, which kept its categories, mechanics, types and tags as
/// id lists on the game itself.
/// </summary>
public class BoardGame
{
    public string Id { get; set; }
    public string AlternativeNamesAsString { get; set; }
    public string ArtistsAsString { get; set; }
    public int AveragePlayTimeInMinutesLow { get; set; }
    public int AveragePlayTimeInMinutesHigh { get; set; }
    public string AwardsAsString { get; set; }
    public string Barcode { get; set; }
    public string CloudId { get; set; }
    public string CollectionId { get; set; }
    public string ComplexityId { get; set; }
    public string Description { get; set; }
    public string DesignersAsString { get; set; }
    public string ImageUrl { get; set; }
    public string ImageUrlThumb { get; set; }
    public bool IsDigital { get; set; }
    public bool IsFavorite { get; set; }
    public int LanguageDependency { get; set; }
    public string LanguageId { get; set; }
    public int MinimumAge { get; set; }
    public string Name { get; set; }
    public string NameToSortOn { get; set; }
    public string Notes { get; set; }
    public int NumberOfPlayersMinimum { get; set; }
    public int NumberOfPlayersMaximum { get; set; }
    public string ParentGameId { get; set; }
    public int PublishedYear { get; set; }
    public string PublishersAsString { get; set; }
    public DateTime PurchasedOn { get; set; }
    public string PurchasedPriceCurrency { get; set; }
    public long PurchasedPrice_x1000 { get; set; }
    public int ScoreInPercent { get; set; }
    public int Weight_x1000 { get; set; }
    /// <summary>
    /// These four id lists are single strings on the game row. BackupData.Migrate turns the
    /// same-named properties of the current game model into BoardGameLink rows through
    /// MigrationHelper.ConvertToBoardGameLink, one call per link type.
    /// </summary>
    public string CategoryIdsAsString { get; set; }
    public string MechanicIdsAsString { get; set; }
    public string TypeIdsAsString { get; set; }
    public string TagIdsAsString { get; set; }
}
