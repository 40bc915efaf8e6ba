using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using Dradavex.MyBoardGameCollection.Data.Objects;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Models.Enumerations;
using Dradavex.MyBoardGameCollection.Models.System;
using BoardGameFilter = Dradavex.MyBoardGameCollection.Objects.BoardGameFilter;

namespace Dradavex.MyBoardGameCollection.Data;

/// <summary>
/// The raw SQL the repository runs. Every value goes in as a parameter through SqlBuilder.Add;
/// only table and column names are part of the text.
/// </summary>
public partial class DataContext
{
    /// <summary>
    /// Columns 0-16 as DataRepository reads them. Tags is "name¨textHex¨bgHex" per tag, joined by
    /// Helper.StringSplitString. Sorted by name, expansions follow their base game.
    /// </summary>
    public SqlBuilder GetSqlBuilderForBoardGamesForList(BoardGameFilter filter, SortBy sortBy, string boardGameId)
    {
        var sb = new SqlBuilder();
        var sql = "SELECT bg.Id, bg.IsDigital, bg.IsFavorite, bg.Name, bg.NameToSortOn, bg.PublishedYear, " +
                  "COALESCE(NULLIF(bg.ImageUrlThumb, ''), bg.ImageUrl), bg.AveragePlayTimeInMinutesLow, bg.AveragePlayTimeInMinutesHigh, " +
                  "bg.NumberOfPlayersMinimum, bg.NumberOfPlayersMaximum, bg.MinimumAge, bg.ScoreInPercent, bg.Weight_x1000, bg.ParentGameId, bg.Edition, " +
                  $"(SELECT group_concat(t.Name || {sb.Add("¨")} || IFNULL(t.TextColorAsHex, '') || {sb.Add("¨")} || IFNULL(t.BackgroundColorAsHex, ''), {sb.Add(Helper.StringSplitString)}) " +
                  $"FROM _bg_BoardGameLink l JOIN _bg_Tag t ON t.Id = l.LinkId WHERE l.BoardGameId = bg.Id AND l.LinkType = {sb.Add((int)LinkTypes.Tag)}) " +
                  "FROM _bg_BoardGame bg LEFT JOIN _bg_BoardGame p ON p.Id = bg.ParentGameId WHERE 1 = 1";

        if (!string.IsNullOrEmpty(boardGameId))
            sql += $" AND bg.Id = {sb.Add(boardGameId)}";

        if (filter != null)
            sql += GetBoardGameFilterSql(sb, filter);

        const string nameKey = "COALESCE(NULLIF(bg.NameToSortOn, ''), bg.Name) COLLATE NOCASE";
        sql += sortBy switch
        {
            SortBy.Complexity_Asc => $" ORDER BY bg.Weight_x1000, {nameKey}",
            SortBy.PurchasedOn_Desc => $" ORDER BY bg.PurchasedOn DESC, {nameKey}",
            SortBy.Score_Desc => $" ORDER BY bg.ScoreInPercent DESC, {nameKey}",
            SortBy.Year_Desc => $" ORDER BY bg.PublishedYear DESC, {nameKey}",
            // An expansion sorts on its base game's name, right after the base game itself.
            _ => " ORDER BY COALESCE(NULLIF(p.NameToSortOn, ''), p.Name, NULLIF(bg.NameToSortOn, ''), bg.Name) COLLATE NOCASE, " +
                 $"COALESCE(p.Id, bg.Id), p.Id IS NOT NULL, {nameKey}"
        };

        sb.Sql = sql;
        return sb;
    }

    private static string GetBoardGameFilterSql(SqlBuilder sb, BoardGameFilter filter)
    {
        var sql = "";
        var collectionId = filter.Collection?.Id;

        // "?" stands for the games that belong to no existing collection.
        if (collectionId == "?")
            sql += " AND (COALESCE(bg.CollectionId, '') = '' OR bg.CollectionId NOT IN (SELECT Id FROM _bg_Collection))";
        else if (!string.IsNullOrEmpty(collectionId))
            sql += $" AND bg.CollectionId = {sb.Add(collectionId)}";

        if (!string.IsNullOrEmpty(filter.Name))
            sql += $" AND bg.Name LIKE {sb.Add(filter.Name.ToLikeParameter())}";

        // Without "exact" a game matches when it can be played with that many players.
        if (int.TryParse(filter.NumberOfPlayers, out var players))
            sql += filter.UseNumberOfPlayersExact
                ? $" AND bg.NumberOfPlayersMinimum = {sb.Add(players)} AND bg.NumberOfPlayersMaximum = {sb.Add(players)}"
                : $" AND bg.NumberOfPlayersMinimum <= {sb.Add(players)} AND bg.NumberOfPlayersMaximum >= {sb.Add(players)}";

        // Games that can be played within that many minutes (a game without a playtime is left out).
        if (int.TryParse(filter.PlaytimeInMinutes, out var minutes))
            sql += $" AND bg.AveragePlayTimeInMinutesLow BETWEEN 1 AND {sb.Add(minutes)}";

        // Games suitable from that age on (a game without an age is left out).
        if (int.TryParse(filter.AgeRating, out var age))
            sql += $" AND bg.MinimumAge BETWEEN 1 AND {sb.Add(age)}";

        if (int.TryParse(filter.ReleaseYear, out var year))
            sql += $" AND bg.PublishedYear = {sb.Add(year)}";

        if (filter.IsCoop != null)
            sql += $" AND {(filter.IsCoop.Value ? "" : "NOT ")}EXISTS (SELECT 1 FROM _bg_BoardGameLink l WHERE l.BoardGameId = bg.Id " +
                   $"AND l.LinkType = {sb.Add((int)LinkTypes.Mechanic)} AND l.LinkId = {sb.Add(Mechanic.CooperativePlayId)})";

        if (filter.HideExpansions)
            sql += " AND COALESCE(bg.ParentGameId, '') = ''";

        if (filter.OnlyLoaned)
            sql += " AND COALESCE(bg.LoanedByPersonId, '') <> ''";

        if (filter.IsFavorite != null)
            sql += $" AND bg.IsFavorite = {sb.Add(filter.IsFavorite.Value)}";

        if (filter.IsDigital != null)
            sql += $" AND bg.IsDigital = {sb.Add(filter.IsDigital.Value)}";

        // A game must carry every selected tag, mechanic and category.
        var links = (filter.Tags ?? []).Select(x => (LinkTypes.Tag, x.Id))
            .Concat((filter.Mechanics ?? []).Select(x => (LinkTypes.Mechanic, x.Id)))
            .Concat((filter.Categories ?? []).Select(x => (LinkTypes.Category, x.Id)));
        foreach (var (linkType, linkId) in links)
            sql += $" AND EXISTS (SELECT 1 FROM _bg_BoardGameLink l WHERE l.BoardGameId = bg.Id AND l.LinkType = {sb.Add((int)linkType)} AND l.LinkId = {sb.Add(linkId)})";

        // Weights are entered as e.g. "2.5" (or "2,5") and stored x1000.
        if (TryParseWeight(filter.MinWeightAsString, out var minWeight))
            sql += $" AND bg.Weight_x1000 >= {sb.Add(minWeight)}";

        if (TryParseWeight(filter.MaxWeightAsString, out var maxWeight))
            sql += $" AND bg.Weight_x1000 <= {sb.Add(maxWeight)}";

        return sql;
    }

    private static bool TryParseWeight(string text, out int weight_x1000)
    {
        var ok = double.TryParse(text?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var weight);
        weight_x1000 = (int)(weight * 1000);
        return ok;
    }

    /// <summary>
    /// Rows of a linked table: those linked to the game, or with no game those linked to any game.
    /// </summary>
    private static SqlBuilder GetSqlBuilderForUsed(string table, LinkTypes linkType, string boardGameId)
    {
        var sb = new SqlBuilder();
        var sql = $"SELECT x.* FROM {table} x WHERE x.Id IN (SELECT l.LinkId FROM _bg_BoardGameLink l WHERE l.LinkType = {sb.Add((int)linkType)}";

        if (boardGameId != null)
            sql += $" AND l.BoardGameId = {sb.Add(boardGameId)}";

        sb.Sql = sql + ") ORDER BY x.Name";
        return sb;
    }

    public SqlBuilder GetSqlBuilderForUsedTags(string boardGameId) => GetSqlBuilderForUsed("_bg_Tag", LinkTypes.Tag, boardGameId);

    public SqlBuilder GetSqlBuilderForUsedCategories(string boardGameId) => GetSqlBuilderForUsed("_bg_Category", LinkTypes.Category, boardGameId);

    public SqlBuilder GetSqlBuilderForUsedMechanics(string boardGameId) => GetSqlBuilderForUsed("_bg_Mechanic", LinkTypes.Mechanic, boardGameId);

    public SqlBuilder GetSqlBuilderForUsedTypes(string boardGameId) => GetSqlBuilderForUsed("_bg_Type", LinkTypes.Type, boardGameId);

    /// <summary>
    /// Every column of BoardGameDetail for one game; names of linked rows come joined by
    /// Helper.StringSplitString.
    /// </summary>
    public SqlBuilder GetSqlBuilderForBoardGameForDetail(string id)
    {
        var sb = new SqlBuilder();
        var separator = sb.Add(Helper.StringSplitString);
        string LinkedNames(string table, LinkTypes linkType) =>
            $"(SELECT group_concat(x.Name, {separator}) FROM _bg_BoardGameLink l JOIN {table} x ON x.Id = l.LinkId " +
            $"WHERE l.BoardGameId = bg.Id AND l.LinkType = {sb.Add((int)linkType)})";

        sb.Sql = "SELECT bg.Id, bg.CloudId, bg.Name, bg.Description, bg.PublishedYear, bg.IsDigital, bg.Barcode, " +
                 "bg.AlternativeNamesAsString, bg.AwardsAsString, bg.DesignersAsString, bg.ArtistsAsString, bg.PublishersAsString, " +
                 "NULL AS MechanicIdsAsString, NULL AS CategoryIdsAsString, NULL AS TagIdsAsString, " +
                 "bg.LanguageId, bg.LanguageDependency, bg.MinimumAge, bg.ImageUrl, bg.ImageUrlThumb, " +
                 "bg.NumberOfPlayersMinimum, bg.NumberOfPlayersMaximum, bg.AveragePlayTimeInMinutesLow, bg.AveragePlayTimeInMinutesHigh, " +
                 "bg.ScoreInPercent, bg.Weight_x1000, bg.ComplexityId, bg.CollectionId, bg.ParentGameId, " +
                 "(SELECT COALESCE(SUM(MAX(ps.NumberOfPlays, 1)), 0) FROM _bg_PlaySession ps WHERE ps.PlayedGameId = bg.Id) AS PlayedCount, " +
                 "(SELECT MAX(ps.PlayedOn) FROM _bg_PlaySession ps WHERE ps.PlayedGameId = bg.Id) AS LastPlayedOn, " +
                 "bg.PurchasedOn, bg.PurchasedPrice_x1000, bg.PurchasedPriceCurrency, bg.Notes, bg.IsFavorite, " +
                 "(SELECT x.Name FROM _bg_Language x WHERE x.Id = bg.LanguageId) AS LanguageText, " +
                 "(SELECT x.Name FROM _bg_LanguageDependency x WHERE x.DependencyLevel = bg.LanguageDependency) AS LanguageDependencyText, " +
                 "(SELECT x.Name FROM _bg_Complexity x WHERE x.Id = bg.ComplexityId OR (COALESCE(bg.ComplexityId, '') = '' " +
                 "AND x.Min_x1000 <= bg.Weight_x1000 AND bg.Weight_x1000 <= x.Max_x1000) LIMIT 1) AS ComplexityText, " +
                 $"{LinkedNames("_bg_Category", LinkTypes.Category)} AS Categories, " +
                 $"{LinkedNames("_bg_Type", LinkTypes.Type)} AS Types, " +
                 $"{LinkedNames("_bg_Mechanic", LinkTypes.Mechanic)} AS Mechanics, " +
                 $"{LinkedNames("_bg_Tag", LinkTypes.Tag)} AS Tags, " +
                 "(SELECT x.Name FROM _bg_BoardGame x WHERE x.Id = bg.ParentGameId) AS ParentGameName, " +
                 $"(SELECT group_concat(x.Name, {separator}) FROM _bg_BoardGame x WHERE x.ParentGameId = bg.Id) AS Expansions, " +
                 "bg.Edition, (SELECT x.Name FROM _bg_Person x WHERE x.Id = bg.LoanedByPersonId) AS LoanedByPersonName, bg.LoanedOn " +
                 $"FROM _bg_BoardGame bg WHERE bg.Id = {sb.Add(id)}";
        return sb;
    }

    public SqlBuilder GetSqlBuilderForBoardGameNamesWithCollectionName() => new()
    {
        Sql = "SELECT bg.Id, bg.Name AS BoardGameName, c.Name AS CollectionName, bg.CollectionId " +
              "FROM _bg_BoardGame bg LEFT JOIN _bg_Collection c ON c.Id = bg.CollectionId ORDER BY bg.Name"
    };

    /// <summary>
    /// The games that are in a collection, with that collection's colour.
    /// </summary>
    public SqlBuilder GetSqlBuilderForBoardGameBasicColor() => new()
    {
        Sql = "SELECT bg.Name, c.ColorAsHex AS BackgroundColorAsHex, bg.PublishedYear, bg.CloudId " +
              "FROM _bg_BoardGame bg JOIN _bg_Collection c ON c.Id = bg.CollectionId"
    };

    /// <summary>
    /// One session, or all sessions newest first when id is null; PlayersAsString lists the
    /// players' names.
    /// </summary>
    public SqlBuilder GetSqlBuilderForPlaySessionWithPlayers(string id)
    {
        var sb = new SqlBuilder();
        var sql = "SELECT ps.Id, ps.Notes, ps.PlayedOn, ps.HasFinishedGame, ps.TimePlayedInMinutes, " +
                  "COALESCE(bg.Name, ps.PlayedGameTitle) AS PlayedGameTitle, ps.PlayedGameId, ps.LocationId, " +
                  "COALESCE(l.Name, ps.LocationName) AS LocationName, " +
                  $"(SELECT group_concat(pp.PlayerName, {sb.Add(", ")}) FROM _bg_PlaySessionPlayer pp WHERE pp.PlaySessionId = ps.Id) AS PlayersAsString, " +
                  "ps.NumberOfPlays FROM _bg_PlaySession ps LEFT JOIN _bg_BoardGame bg ON bg.Id = ps.PlayedGameId " +
                  "LEFT JOIN _bg_Location l ON l.Id = ps.LocationId";

        if (id != null)
            sql += $" WHERE ps.Id = {sb.Add(id)}";

        sb.Sql = sql + " ORDER BY ps.PlayedOn DESC";
        return sb;
    }

    /// <summary>
    /// Every collection, its name followed by its game count, e.g. "Owned (12)".
    /// </summary>
    public SqlBuilder GetSqlBuilderForCollectionsWithBoardGameCountInName()
    {
        var sb = new SqlBuilder();
        sb.Sql = $"SELECT c.Id, c.UserId, c.CreatedOn, c.UpdatedOn, c.Description, c.ColorAsHex, c.Name || {sb.Add(" (")} || " +
                 $"(SELECT COUNT(*) FROM _bg_BoardGame bg WHERE bg.CollectionId = c.Id) || {sb.Add(")")} AS Name " +
                 "FROM _bg_Collection c ORDER BY c.Name COLLATE NOCASE";
        return sb;
    }

    public SqlBuilder GetSqlBuilderForCollectionsWithBoardGames() => new()
    {
        Sql = "SELECT c.* FROM _bg_Collection c WHERE EXISTS (SELECT 1 FROM _bg_BoardGame bg WHERE bg.CollectionId = c.Id) " +
              "ORDER BY c.Name COLLATE NOCASE"
    };

    /// <summary>
    /// Empties the user tables; the seeded system tables stay.
    /// </summary>
    public SqlBuilder GetSqlBuilderForPurgingAllUserData() => new()
    {
        Sql = string.Concat(new[] { "_bg_BoardGame", "_bg_BoardGameLink", "_bg_Collection", "_bg_Language", "_bg_Location",
            "_bg_Media", "_bg_Person", "_bg_PlaySession", "_bg_PlaySessionPlayer", "_bg_Tag" }.Select(x => $"DELETE FROM {x};"))
    };

    /// <summary>
    /// One row: unique games played, plays, minutes played, then the five most played games,
    /// locations and players as "name (plays)" joined by Helper.StringSplitString. The caller runs
    /// it without parameters.
    /// </summary>
    public SqlBuilder GetSqlBuilderForStatistics()
    {
        const string plays = "MAX(ps.NumberOfPlays, 1)";
        string MostPopular(string name, string from) =>
            $"(SELECT group_concat(x, '{Helper.StringSplitString}') FROM (SELECT {name} || ' (' || SUM({plays}) || ')' AS x " +
            $"FROM {from} WHERE COALESCE({name}, '') <> '' GROUP BY {name} ORDER BY SUM({plays}) DESC, {name} LIMIT 5))";

        return new SqlBuilder
        {
            Sql = "SELECT COUNT(DISTINCT COALESCE(NULLIF(ps.PlayedGameId, ''), ps.PlayedGameTitle)), " +
                  $"SUM({plays}), SUM(ps.TimePlayedInMinutes), " +
                  $"{MostPopular("ps.PlayedGameTitle", "_bg_PlaySession ps")}, " +
                  $"{MostPopular("ps.LocationName", "_bg_PlaySession ps")}, " +
                  $"{MostPopular("pp.PlayerName", "_bg_PlaySessionPlayer pp JOIN _bg_PlaySession ps ON ps.Id = pp.PlaySessionId")} " +
                  "FROM _bg_PlaySession ps"
        };
    }

    /// <summary>
    /// Sets UpdatedOn of the given rows (all rows when ids is null) to now.
    /// </summary>
    public SqlBuilder GetSqlBuilderForSetUpdatedOnToNowByTableAndIds(TableAttribute table, List<string> ids)
    {
        var sb = new SqlBuilder();
        var sql = $"UPDATE \"{table.Name}\" SET UpdatedOn = {sb.Add(DateTime.Now)}";

        if (ids != null)
            sql += $" WHERE Id IN ({sb.AddList(ids)})";

        sb.Sql = sql;
        return sb;
    }

    public SqlBuilder GetSqlBuilderForReplacingLanguageIdByLanguageId(string oldLanguageId, string newLanguageId)
    {
        var sb = new SqlBuilder();
        sb.Sql = $"UPDATE _bg_BoardGame SET LanguageId = {sb.Add(newLanguageId)} WHERE LanguageId = {sb.Add(oldLanguageId)}";
        return sb;
    }

    public SqlBuilder GetSqlBuilderForReplacingCollectionIdByCollectionId(string oldCollectionId, string newCollectionId)
    {
        var sb = new SqlBuilder();
        sb.Sql = $"UPDATE _bg_BoardGame SET CollectionId = {sb.Add(newCollectionId)} WHERE CollectionId = {sb.Add(oldCollectionId)}";
        return sb;
    }

    /// <summary>
    /// Rows whose name another row also has, ignoring case (as EnsureUnique…NamesAsync compares).
    /// </summary>
    public SqlBuilder GetSqlBuilderForNotUniqueCollectionNames() => GetSqlBuilderForNotUniqueNames("_bg_Collection");

    public SqlBuilder GetSqlBuilderForNotUniqueLanguageNames() => GetSqlBuilderForNotUniqueNames("_bg_Language");

    private static SqlBuilder GetSqlBuilderForNotUniqueNames(string table) => new()
    {
        Sql = $"SELECT x.* FROM {table} x WHERE (SELECT COUNT(*) FROM {table} o WHERE o.Name = x.Name COLLATE NOCASE) > 1"
    };
}
