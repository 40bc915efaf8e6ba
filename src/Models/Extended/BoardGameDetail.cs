/*
 * Unmapped read model for one board game. It repeats most BoardGame fields and adds display text
 * beside the ids, such as LanguageText, ComplexityText, Categories, Mechanics, Tags,
 * ParentGameName and LoanedByPersonName, so one object carries both references and readable names.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Models.Extended
{
    [NotMapped]
    public class BoardGameDetail : Entity
    {
        public string? CloudId { get; set; }
        public string? Name { get; set; }
        public string? Description { get; set; }
        public int PublishedYear { get; set; }
        public bool IsDigital { get; set; }
        public string? Barcode { get; set; }
        /// <summary>
        /// The AsString fields hold lists flattened into one string, in the same form BoardGame
        /// keeps in its columns of the same names.
        /// </summary>
        public string? AlternativeNamesAsString { get; set; }
        public string? AwardsAsString { get; set; }
        public string? DesignersAsString { get; set; }
        public string? ArtistsAsString { get; set; }
        public string? PublishersAsString { get; set; }
        public string? MechanicIdsAsString { get; set; }
        public string? CategoryIdsAsString { get; set; }
        public string? TagIdsAsString { get; set; }
        public string? LanguageId { get; set; }
        /// <summary>
        /// Numeric dependency level; LanguageDependencyText holds the matching text.
        /// </summary>
        public int LanguageDependency { get; set; }
        public int MinimumAge { get; set; }
        public string? ImageUrl { get; set; }
        public string? ImageUrlThumb { get; set; }
        public int NumberOfPlayersMinimum { get; set; }
        public int NumberOfPlayersMaximum { get; set; }
        public int AveragePlayTimeInMinutesLow { get; set; }
        public int AveragePlayTimeInMinutesHigh { get; set; }
        public int ScoreInPercent { get; set; }
        /// <summary>
        /// Fixed-point weight scaled by 1000, as in BoardGame: 2500 reads there as 2.5.
        /// </summary>
        public int Weight_x1000 { get; set; }
        public string? ComplexityId { get; set; }
        public string? CollectionId { get; set; }
        public string? ParentGameId { get; set; }
        public int PlayedCount { get; set; }
        /// <summary>
        /// Nullable, so a game can have no last-played or purchase date; LoanedOn below is not
        /// nullable and defaults to DateTime.MinValue when unset.
        /// </summary>
        public DateTime? LastPlayedOn { get; set; }
        public DateTime? PurchasedOn { get; set; }
        /// <summary>
        /// Price scaled by 1000 in a long, so 2500 stands for 2.5 in PurchasedPriceCurrency.
        /// </summary>
        public long PurchasedPrice_x1000 { get; set; }
        public string? PurchasedPriceCurrency { get; set; }
        public string? Notes { get; set; }
        public bool IsFavorite { get; set; }
        public string? LanguageText { get; set; }
        public string? LanguageDependencyText { get; set; }
        public string? ComplexityText { get; set; }
        public string? Categories { get; set; }
        public string? Types { get; set; }
        public string? Mechanics { get; set; }
        public string? Tags { get; set; }
        public string? ParentGameName { get; set; }
        public string? Expansions { get; set; }
        public string? Edition { get; set; }
        public string? LoanedByPersonName { get; set; }
        public DateTime LoanedOn { get; set; }
    }
}
