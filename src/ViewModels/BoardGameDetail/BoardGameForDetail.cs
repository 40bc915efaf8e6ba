/*
 * Turns a catalogue game record and its image gallery into a bindable detail model, and can turn
 * that detail into a game ready to store. FromApi flattens the record into display strings and
 * arrays and looks up the complexity band and any stored parent game through the DataRepository.
 * It also keeps the raw record and the winning language vote in private fields.
 * ConvertCloudObjectsToBoardGame reads those fields together with the displayed values, so it has
 * to run on a detail made by FromApi. The private helpers parse numbers leniently, falling back to
 * 0, and pick links and ranks out of the record by their type string.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Models.Enumerations;
using Dradavex.MyBoardGameCollection.Models.System;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using CloudImage = Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.ImageResultObjects.Image;
using CloudItem = Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek.Objects.DetailResultObjects.Item;

namespace Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;

/// <summary>
/// A game as the detail page shows it, read from the database (DataRepository) or from the
/// catalogue (FromApi); a catalogue game has no Id and can be turned into a BoardGame to store.
/// </summary>
public class BoardGameForDetail : ModelBase
{
    /// <summary>
    /// The raw catalogue record, kept so ConvertCloudObjectsToBoardGame can read the numeric values
    /// that the display strings have lost; only FromApi sets it.
    /// </summary>
    private CloudItem _cloudItem;
    /// <summary>
    /// The level of the most voted language dependence result, stored as LanguageDependency on
    /// conversion. For example, votes of 3, 7 and 0 for levels 1, 2 and 3 give 2. On a tie the
    /// earlier result wins because the ordering is stable. It is 0 when nobody voted or the level
    /// is not a number.
    /// </summary>
    private int _languageDependency;

    public string Id { get => GetValue<string>(); set => SetValue(value); }
    /// <summary>
    /// True for every detail made by FromApi, since FromApi never sets Id.
    /// </summary>
    public bool IsNew => string.IsNullOrEmpty(Id);
    public string CloudId { get => GetValue<string>(); set => SetValue(value); }
    public string Name { get => GetValue<string>(); set => SetValue(value); }
    public string Year { get => GetValue<string>(); set => SetValue(value); }
    public string AgeMin { get => GetValue<string>(); set => SetValue(value); }
    public string Barcode { get => GetValue<string>(); set => SetValue(value); }
    public string ComplexityText { get => GetValue<string>(); set => SetValue(value); }
    public string Description { get => GetValue<string>(); set => SetValue(value); }
    public string Duration { get => GetValue<string>(); set => SetValue(value); }
    public string Edition { get => GetValue<string>(); set => SetValue(value); }
    public string ImageUrl { get => GetValue<string>(); set => SetValue(value); }
    public string ImageUrlThumb { get => GetValue<string>(); set => SetValue(value); }
    public string LanguageDependencyText { get => GetValue<string>(); set => SetValue(value); }
    public string LanguageText { get => GetValue<string>(); set => SetValue(value); }
    public string LoanedByPersonName { get => GetValue<string>(); set => SetValue(value); }
    public string Notes { get => GetValue<string>(); set => SetValue(value); }
    public string NumberOfPlayers { get => GetValue<string>(); set => SetValue(value); }
    public string ParentGameId { get => GetValue<string>(); set => SetValue(value); }
    public string ParentGameName { get => GetValue<string>(); set => SetValue(value); }
    public string PlayedAsString { get => GetValue<string>(); set => SetValue(value); }
    public string PurchasedPrice { get => GetValue<string>(); set => SetValue(value); }
    public string PurchasedPriceCurrency { get => GetValue<string>(); set => SetValue(value); }
    public string ScoreInPercent { get => GetValue<string>(); set => SetValue(value); }
    public string[] AlternativeNames { get => GetValue<string[]>(); set => SetValue(value); }
    public string[] Artists { get => GetValue<string[]>(); set => SetValue(value); }
    public string[] Awards { get => GetValue<string[]>(); set => SetValue(value); }
    public string[] Categories { get => GetValue<string[]>(); set => SetValue(value); }
    public string[] Designers { get => GetValue<string[]>(); set => SetValue(value); }
    public string[] ExpansionNames { get => GetValue<string[]>(); set => SetValue(value); }
    public string[] Mechanics { get => GetValue<string[]>(); set => SetValue(value); }
    public string[] Publishers { get => GetValue<string[]>(); set => SetValue(value); }
    public string[] Types { get => GetValue<string[]>(); set => SetValue(value); }
    public string[] Tags { get => GetValue<string[]>(); set => SetValue(value); }
    public DateTime? LoanedOn { get => GetValue<DateTime?>(); set => SetValue(value); }
    public DateTime PurchasedOn { get => GetValue<DateTime>(); set => SetValue(value); }
    public double Weight { get => GetValue<double>(); set => SetValue(value); }
    public bool IsDigital { get => GetValue<bool>(); set => SetValue(value); }
    public bool IsFavorite { get => GetValue<bool>(); set => SetValue(value); }

    /// <summary>
    /// The main image first, then the other images.
    /// </summary>
    public ObservableCollection<MediaForDetail> MediaImages { get => GetValue<ObservableCollection<MediaForDetail>>(); set => SetValue(value); }
    public ObservableCollection<MediaForDetail> MediaWithoutImages { get => GetValue<ObservableCollection<MediaForDetail>>(); set => SetValue(value); }

    /// <summary>
    /// The catalogue's game and its gallery as a detail; null when the catalogue had no such game.
    /// </summary>
    public static async Task<BoardGameForDetail> FromApi(CloudItem item, List<CloudImage> images, DataRepository dataRepository)
    {
        // A null record gives a null detail, so the result has to be checked before it is shown or
        // converted.
        if (item == null) return null;

        // The language dependence level is the one most voters chose.
        var languageVote = item.Poll.FirstOrDefault(x => x.Name == "language_dependence")?.Results.FirstOrDefault()?.Result
            .OrderByDescending(x => ToInt(x.Numvotes)).FirstOrDefault(x => ToInt(x.Numvotes) > 0);

        // Missing numbers become 0, so a game without a minimum age shows "0+", and ScoreInPercent
        // stays null when the average rating rounds to 0. HTML entities in the description are
        // decoded, and a missing description becomes empty. Expansion links not marked inbound
        // list this game's expansions, while the inbound one names the parent. Awards, Tags and
        // MediaWithoutImages start empty.
        var detail = new BoardGameForDetail
        {
            _cloudItem = item,
            _languageDependency = ToInt(languageVote?.Level),
            CloudId = item.Id,
            Name = item.Name.FirstOrDefault(x => x.Type == "primary")?.Value,
            AlternativeNames = item.Name.Where(x => x.Type == "alternate").Select(x => x.Value).ToArray(),
            Year = item.Yearpublished?.Value,
            Description = WebUtility.HtmlDecode(item.Description ?? ""),
            ImageUrl = item.Image,
            ImageUrlThumb = item.Thumbnail,
            NumberOfPlayers = Range(ToInt(item.Minplayers?.Value), ToInt(item.Maxplayers?.Value)),
            Duration = Range(ToInt(item.Minplaytime?.Value), ToInt(item.Maxplaytime?.Value)),
            AgeMin = $"{ToInt(item.Minage?.Value)}+",
            Weight = ToDouble(item.Statistics?.Ratings?.Averageweight?.Value),
            ScoreInPercent = ScoreOf(item) > 0 ? ScoreOf(item).ToString() : null,
            LanguageDependencyText = languageVote?.Value,
            Categories = LinkValues(item, "boardgamecategory"),
            Mechanics = LinkValues(item, "boardgamemechanic"),
            Designers = LinkValues(item, "boardgamedesigner"),
            Artists = LinkValues(item, "boardgameartist"),
            Publishers = LinkValues(item, "boardgamepublisher"),
            Awards = [],
            Tags = [],
            ExpansionNames = item.Link.Where(x => x.Type == "boardgameexpansion" && x.Inbound != "true").Select(x => x.Value).ToArray(),
            ParentGameName = ParentLink(item)?.Value,
            Types = TypeRanks(item).Select(x => x.Friendlyname?.Replace(" Rank", "")).ToArray(),
            MediaWithoutImages = []
        };

        // Both id lists are empty here, so only the complexity band for the weight is read from
        // the result; the category and mechanic ids matter only in ConvertCloudObjectsToBoardGame.
        var supportingData = await dataRepository.GetSupportingDataForCloudToBoardGame([], [], detail.Weight);
        detail.ComplexityText = supportingData.Complexity?.Name;
        // The parent opens by its stored id, so only a base game already in a collection can be opened.
        var parentCloudId = ParentLink(item)?.Id;
        // Without a parent link, or when the base game is not stored, ParentGameId stays null.
        if (parentCloudId != null)
            detail.ParentGameId = (await dataRepository.GetFirstOrDefaultAsync<BoardGame>(where: x => x.CloudId == parentCloudId))?.Id;

        // The record's main image comes first, captioned with the game's name, so MediaImages[0]
        // of a detail from FromApi is the cover; conversion depends on this order.
        var media = new List<MediaForDetail> { new() { Name = detail.Name, Url = item.Image, UrlThumb = item.Thumbnail, Type = MediaTypes.Image } };
        // Gallery images follow in the order given, each with the large URL as Url and the small
        // one as thumbnail; a null list adds nothing.
        media.AddRange((images ?? []).Select(x => new MediaForDetail { Name = x.caption, Url = x.imageurl_lg, UrlThumb = x.imageurl, Type = MediaTypes.Image }));
        detail.MediaImages = new ObservableCollection<MediaForDetail>(media);

        return detail;
    }

    /// <summary>
    /// A new game (without Id) from this catalogue detail, with the local categories, mechanics
    /// and types linked, its complexity band, its gallery as media and, when the base game is
    /// already stored, its parent. The caller sets the collection.
    /// </summary>
    public async Task<BoardGame> ConvertCloudObjectsToBoardGame(DataRepository dataRepository)
    {
        // A detail not made by FromApi has no record here, and the first helper call below fails
        // on it.
        var item = _cloudItem;
        // Unlike FromApi, this passes the catalogue ids of the record's categories and mechanics;
        // their local ids come back in CategoryIds and MechanicIds, next to the complexity band
        // for the weight.
        var supportingData = await dataRepository.GetSupportingDataForCloudToBoardGame(LinkIds(item, "boardgamecategory"), LinkIds(item, "boardgamemechanic"), Weight);
        // Game types are matched by the Id of each family rank; an Id that is not a number is
        // passed as 0.
        var typeIds = await dataRepository.GetIdsForCloudIdsAsync<GameType>(TypeRanks(item).Select(x => ToInt(x.Id)));
        var parentCloudId = ParentLink(item)?.Id;
        // Same lookup as in FromApi; a missing link or an unstored base game leaves ParentGameId
        // null.
        var parent = parentCloudId == null ? null : await dataRepository.GetFirstOrDefaultAsync<BoardGame>(where: x => x.CloudId == parentCloudId);

        // Counts and times come from the raw record, not from display strings such as "2-4"; only
        // Year is parsed back, so an empty year gives 0. The score is recomputed from the record
        // because ScoreInPercent may be null. The cover is stored as ImageUrl, so Media skips the
        // first entry of MediaImages and keeps only the gallery. LinkItems lists categories, then
        // mechanics, then types, each with a local id found above.
        return new BoardGame
        {
            CloudId = CloudId,
            Name = Name,
            AlternativeNames = AlternativeNames,
            Description = Description,
            PublishedYear = ToInt(Year),
            ImageUrl = ImageUrl,
            ImageUrlThumb = ImageUrlThumb,
            NumberOfPlayersMinimum = ToInt(item.Minplayers?.Value),
            NumberOfPlayersMaximum = ToInt(item.Maxplayers?.Value),
            AveragePlayTimeInMinutesLow = ToInt(item.Minplaytime?.Value),
            AveragePlayTimeInMinutesHigh = ToInt(item.Maxplaytime?.Value),
            MinimumAge = ToInt(item.Minage?.Value),
            Weight = Weight,
            ScoreInPercent = ScoreOf(item),
            LanguageDependency = _languageDependency,
            ComplexityId = supportingData.Complexity?.Id,
            Designers = Designers,
            Artists = Artists,
            Publishers = Publishers,
            ParentGameId = parent?.Id,
            Media = MediaImages.Skip(1).Select(x => new Media { Name = x.Name, Url = x.Url, UrlThumb = x.UrlThumb, Type = MediaTypes.Image }).ToList(),
            LinkItems = supportingData.CategoryIds.Select(x => new BoardGameLink { LinkType = LinkTypes.Category, LinkId = x })
                .Concat(supportingData.MechanicIds.Select(x => new BoardGameLink { LinkType = LinkTypes.Mechanic, LinkId = x }))
                .Concat(typeIds.Select(x => new BoardGameLink { LinkType = LinkTypes.Type, LinkId = x }))
                .ToList()
        };
    }

    /// <summary>
    /// Null, empty or non-numeric text gives 0, which Range and the other callers read as unknown.
    /// </summary>
    private static int ToInt(string text) => int.TryParse(text, out var value) ? value : 0;

    /// <summary>
    /// Parses with the invariant culture, so "2.5" reads as 2.5 whatever the device's culture; null
    /// or unparsable text gives 0.
    /// </summary>
    private static double ToDouble(string text) => double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;

    /// <summary>
    /// "2-4", "2" when both are the same or one is missing, "?" when neither is known.
    /// </summary>
    private static string Range(int low, int high) =>
        low == 0 && high == 0 ? "?" : low < high && low > 0 ? $"{low}-{high}" : $"{Math.Max(low, high)}";

    /// <summary>
    /// The average rating 1-10 as a percentage, e.g. 7.1 gives 71.
    /// </summary>
    private static int ScoreOf(CloudItem item) => (int)Math.Round(ToDouble(item.Statistics?.Ratings?.Average?.Value) * 10);

    /// <summary>
    /// Values of all links of one type in record order, for example every designer name for
    /// "boardgamedesigner".
    /// </summary>
    private static string[] LinkValues(CloudItem item, string type) => item.Link.Where(x => x.Type == type).Select(x => x.Value).ToArray();

    /// <summary>
    /// Catalogue ids of the links of one type, parsed as numbers; a non-numeric id gives 0.
    /// </summary>
    private static int[] LinkIds(CloudItem item, string type) => item.Link.Where(x => x.Type == type).Select(x => ToInt(x.Id)).ToArray();

    /// <summary>
    /// The first expansion link marked inbound is taken as the base game this one expands; null
    /// when there is none.
    /// </summary>
    private static CloudService.BoardGameGeek.Objects.DetailResultObjects.Link ParentLink(CloudItem item) =>
        item.Link.FirstOrDefault(x => x.Type == "boardgameexpansion" && x.Inbound == "true");

    /// <summary>
    /// The game types are the "family" ranks, whose Id is the type's cloud id.
    /// </summary>
    private static IEnumerable<CloudService.BoardGameGeek.Objects.DetailResultObjects.Rank> TypeRanks(CloudItem item) =>
        item.Statistics?.Ratings?.Ranks?.Rank.Where(x => x.Type == "family") ?? [];
}
