/*
 * Gives the app one gateway to its local board game database, with a lazily built Entity Framework
 * Core DataContext behind every query and write. Generic helpers add an optional filter, ordering
 * and projection to any entity set, and they read without tracking unless asked to track.
 * Screen-specific methods pass SQL from the context's GetSqlBuilderFor methods to FromSqlBuilder
 * or ExecuteSqlBuilder and map the rows. Writes are staged in the shared change tracker and reach
 * the database only when Commit or SaveChangesAsync runs, so a helper called with saveChanges
 * false depends on a later save. Upserts and deletes then broadcast events through
 * WeakReferenceMessenger.
 */
using System.Diagnostics;
using Plugin.InAppBilling;
using Sentry;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Linq.Expressions;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.EntityFrameworkCore.Storage;
using Dradavex.MyBoardGameCollection.Data.Objects;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Models.Base;
using Dradavex.MyBoardGameCollection.Models.Enumerations;
using Dradavex.MyBoardGameCollection.Models.Extended;
using Dradavex.MyBoardGameCollection.Models.HelperModels;
using Dradavex.MyBoardGameCollection.Models.System;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Objects;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameEditFull;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGames;
using Dradavex.MyBoardGameCollection.ViewModels.CollectionList;
using Microsoft.EntityFrameworkCore;
using Language = Dradavex.MyBoardGameCollection.Models.User.Language;

namespace Dradavex.MyBoardGameCollection.Data;

/// <summary>
/// Holds one DataContext for its lifetime, and all methods share that context and its change
/// tracker. An entity loaded with tracking by one call can therefore be saved by another call's
/// Commit. Dispose releases the context, and any later call builds a new one.
/// </summary>
public class DataRepository : IDisposable
{
    #region Constructors and Instances

    /// <summary>
    /// Batch size for SetUpdatedOnToNowForTableAndIdsAsync: ids go to the database at most this
    /// many per statement, so 120 ids become three statements of 50, 50 and 20.
    /// </summary>
    private const int MAX_ID_COUNT_USED = 50;
    /// <summary>
    /// Stays null until the DataContext property is first read, and becomes null again after
    /// Dispose.
    /// </summary>
    private DataContext _dataContext;
    private DataContext DataContext
    {
        // The first read creates the context for the file at DatabaseLocation and seeds default
        // data; later reads return the same instance.
        get
        {
            if (_dataContext == null)
            {
                Helper.LogDebug("DatabaseLocation: " + DatabaseLocation);
                // The field must be assigned before EnsureBaseData runs. That method reads
                // DataContext again, and with the field still null the getter would re-enter this
                // branch and recurse.
                _dataContext = new DataContext(DatabaseLocation);

                // Blocks the calling thread until the default language and collections exist,
                // because a property getter cannot await.
                EnsureBaseData().Wait();
            }

            return _dataContext;
        }
        // Only Dispose writes here; it sets null so the next read builds a fresh context.
        set => _dataContext = value;
    }

    private IEventAggregator EventAggregator { get; }
    /// <summary>
    /// The database file lives in the platform's app data directory. The path is static, so it can
    /// be read without a repository instance.
    /// </summary>
    public static string DatabaseLocation => Path.Combine(FileSystem.AppDataDirectory, "bg-data.db");

    public DataRepository(IEventAggregator eventAggregator)
    {
        EventAggregator = eventAggregator;
    }

    /// <summary>
    /// Reading DataContext here is what triggers context creation and base-data seeding; the query
    /// after it only decides whether to log.
    /// </summary>
    public async Task EnsureDatabaseExists()
    {
        var exists = await DataContext.Collections.AnyAsync();

        if (exists)
        {
            Helper.LogDebug("Woohoo. Database exists");
        }
    }

    /// <summary>
    /// Releases the context and clears the field. A repository used after this rebuilds its context
    /// and reruns the seeding check on the next data call.
    /// </summary>
    public void Dispose()
    {
        DataContext?.Dispose();
        DataContext = null;
    }

    #endregion

    #region Generic Core
        /// <summary>
        /// Counts without tracking, and a null filter counts the whole table. The filter is
        /// translated to SQL, so it may only use members the provider can translate.
        /// </summary>
        public async Task<int> GetCountAsync<TEntity>(Expression<Func<TEntity, bool>> where = null)
        where TEntity : Entity
    {
        IQueryable<TEntity> query = DataContext.Set<TEntity>().AsNoTracking();

        if (where != null)
        {
            query = query.Where(where);
        }

        return await query.CountAsync();
    }

    /// <summary>
    /// Built the same way as GetCountAsync but stops at the first match, which makes it the cheap
    /// existence test that EnsureBaseData uses.
    /// </summary>
    public async Task<bool> HasAsync<TEntity>(Expression<Func<TEntity, bool>> where = null)
        where TEntity : Entity
    {
        IQueryable<TEntity> query = DataContext.Set<TEntity>().AsNoTracking();

        if (where != null)
        {
            query = query.Where(where);
        }

        return await query.AnyAsync();
    }
    

    /// <summary>
    /// Steps run in a fixed order: tracking choice, filter, ordering on the entity, projection into
    /// the list model, then the first row or null. Without orderBy, the row picked depends on the
    /// order the database returns.
    /// </summary>
    public async Task<TForList> GetFirstOrDefaultAsync<TEntity, TForList>(Expression<Func<TEntity, TForList>> select,
    Expression<Func<TEntity, bool>> where = null, Expression<Func<TEntity, object>> orderBy = null,
    bool trackChanges = false)
    where TEntity : Entity
    where TForList : ForListModel
    {
        IQueryable<TEntity> query = DataContext.Set<TEntity>();

        if (!trackChanges)
            query = query.AsNoTracking();

        if (where != null)
            query = query.Where(where);

        if (orderBy != null)
            query = query.OrderBy(orderBy);

        return await query.Select(select).FirstOrDefaultAsync();
    }

    /// <summary>
    /// Unlike the projecting overload, the optional select runs before orderBy, so the ordering
    /// expression sees the projected entity. Pass trackChanges true when the returned entity will
    /// be modified and saved through Commit, because SaveChanges ignores edits to untracked
    /// results.
    /// </summary>
    public async Task<TEntity> GetFirstOrDefaultAsync<TEntity>(Expression<Func<TEntity, TEntity>> @select = null,
        Expression<Func<TEntity, bool>> where = null, Expression<Func<TEntity, object>> orderBy = null,
        bool trackChanges = false)
        where TEntity : Entity
    {
        IQueryable<TEntity> query = DataContext.Set<TEntity>();

        if (!trackChanges)
            query = query.AsNoTracking();

        if (where != null)
            query = query.Where(where);

        if (@select != null)
            query = query.Select(@select);

        if (orderBy != null)
            query = query.OrderBy(orderBy);

        return await query.FirstOrDefaultAsync();
    }

    /// <summary>
    /// List counterpart of the projecting GetFirstOrDefaultAsync; when nothing matches it returns
    /// an empty list, never null.
    /// </summary>
    public async Task<List<TForList>> GetAsync<TEntity, TForList>(Expression<Func<TEntity, TForList>> select,
        Expression<Func<TEntity, bool>> where = null, Expression<Func<TEntity, object>> orderBy = null,
        bool trackChanges = false)
        where TEntity : Entity
        where TForList : ForListModel
    {
        IQueryable<TEntity> query = DataContext.Set<TEntity>();

        if (!trackChanges)
            query = query.AsNoTracking();

        if (where != null)
            query = query.Where(where);

        if (orderBy != null)
            query = query.OrderBy(orderBy);

        return await query.Select(select).ToListAsync();
    }

    /// <summary>
    /// List counterpart of the entity GetFirstOrDefaultAsync, with select applied before orderBy.
    /// EnsureUniqueCollectionNamesAsync and EnsureUniqueLanguageNamesAsync call it with
    /// trackChanges true so that their renames are saved.
    /// </summary>
    public async Task<List<TEntity>> GetAsync<TEntity>(Expression<Func<TEntity, TEntity>> @select = null,
        Expression<Func<TEntity, bool>> where = null,
        Expression<Func<TEntity, object>> orderBy = null, bool trackChanges = false)
        where TEntity : Entity
    {
        IQueryable<TEntity> query = DataContext.Set<TEntity>();

        if (!trackChanges)
            query = query.AsNoTracking();

        if (where != null)
            query = query.Where(where);

        if (@select != null)
            query = query.Select(@select);

        if (orderBy != null)
            query = query.OrderBy(orderBy);


        return await query.ToListAsync();
    }

    /// <summary>
    /// Looks up one row by its string Id and returns null when no row has it. writeable forces
    /// tracking just as trackChanges does, so a caller that edits the result can persist it with
    /// Commit or UpsertAsync.
    /// </summary>
    public async Task<T> GetByIdAsync<T>(string id, bool trackChanges = false, bool useCache = false, bool writeable = false)
        where T : SaveableEntity
    {
        return await GetFirstOrDefaultAsync<T>(where: x => x.Id == id, trackChanges: trackChanges || writeable);
    }

    /// <summary>
    /// Turns the id list into a Contains filter that the provider translates into a membership
    /// test. Rows come back in database order rather than in the order of ids, and ids with no row
    /// are simply absent.
    /// </summary>
    public async Task<List<T>> GetByIdsAsync<T>(IEnumerable<string> ids, bool trackChanges = false, bool useCache = false)
        where T : SaveableEntity
    {
        return await GetAsync<T>(where: x => ids.Contains(x.Id), trackChanges: trackChanges);
    }

    /// <summary>
    /// Only the item's Id is used here; the object itself is never attached or removed.
    /// </summary>
    public async Task<bool> DeleteAsync<T, TEvent>(T item)
        where T : UserEntity
        where TEvent : PubSubEvent<string>, new()
    {
        return await DeleteByIdAsync<T, TEvent>(item.Id);
    }

    /// <summary>
    /// Removes one row, but first clears or deletes the rows that point to it, chosen by the exact
    /// type of T. Each dependent change is staged with saveChanges false, so the single Commit
    /// below writes them together with the removal. The method returns true and sends TEvent with
    /// the id even when no row had that id.
    /// </summary>
    public async Task<bool> DeleteByIdAsync<T, TEvent>(string id)
        where T : UserEntity
        where TEvent : PubSubEvent<string>, new()
    {
        // These checks compare exact types, so a type derived from one of them gets none of the
        // dependent handling.
        if (typeof(T) == typeof(BoardGame))
        {
            //We have to delete all the Media items
            await DeleteAsync<Media>(x => x.BoardGameId == id, saveChanges: false);

            //We have to delete all the BoardGameLinks
            await DeleteAsync<BoardGameLink>(x => x.BoardGameId == id, saveChanges: false);

            //We have to remove the boardgame from existing playsessions
            await UpdateAsync<PlaySession>(x => x.PlayedGameId == id, x => x.PlayedGameId = null, saveChanges: false);
        }
        else if (typeof(T) == typeof(Collection))
        {
            // Board games in the deleted collection are kept, with CollectionId cleared.
            await UpdateAsync<BoardGame>(x => x.CollectionId == id, x => x.CollectionId = null, saveChanges: false);
        }
        else if (typeof(T) == typeof(Language))
        {
            // Board games keep existing without a language.
            await UpdateAsync<BoardGame>(x => x.LanguageId == id, x => x.LanguageId = null, saveChanges: false);
        }
        else if (typeof(T) == typeof(Location))
        {
            // Play sessions are kept but lose their location.
            await UpdateAsync<PlaySession>(x => x.LocationId == id, x => x.LocationId = null, saveChanges: false);
        }
        else if (typeof(T) == typeof(Person))
        {
            // Player rows stay in their sessions with PlayerId cleared.
            await UpdateAsync<PlaySessionPlayer>(x => x.PlayerId == id, x => x.PlayerId = null, saveChanges: false);
        }
        else if (typeof(T) == typeof(Tag))
        {
            // Tag links are deleted outright. The match uses both link type and id, so links of
            // other types that share the id are left alone.
            await DeleteAsync<BoardGameLink>(x => x.LinkType == LinkTypes.Tag && x.LinkId == id, saveChanges: false);
        }

        var dbSet = DataContext.Set<T>();

        // The row is loaded with tracking, unlike in the generic readers, because Remove needs an
        // entity that the context tracks.
        var item = await DataContext.Set<T>().FirstOrDefaultAsync(x => x.Id == id);
        if (item != null)
            dbSet.Remove(item);

        // One SaveChanges covers the dependent updates, the dependent deletes and this removal.
        await Commit();

        //Send an event
        WeakReferenceMessenger.Default.Send(new TEvent
            { Parameter = id });

        return true;
    }
    #endregion

    #region Generic Bulk
    /// <summary>
    /// Loads every matching row into the change tracker and marks each one deleted, rather than
    /// issuing a single SQL DELETE. Returns how many rows matched; with zero matches nothing is
    /// saved. With saveChanges false the deletions wait for the next Commit, which is how
    /// DeleteByIdAsync and InsertAndDeleteBoardGameLinks bundle them.
    /// </summary>
    public async Task<int> DeleteAsync<T>(Expression<Func<T, bool>> where, bool suppressSync = false, bool saveChanges = true)
        where T : UserEntity
    {
        var list = await DataContext.Set<T>().Where(where).ToListAsync();
        var numberAffected = list?.Count ?? 0;

        if (numberAffected > 0)
        {
            DataContext.Set<T>().RemoveRange(list);

            if (saveChanges)
                await Commit(suppressSync);
        }

        return numberAffected;
    }

    /// <summary>
    /// Loads the matching rows with tracking and runs update on each one in memory. The change
    /// tracker then turns the changed properties into UPDATE statements at save time. Example:
    /// clearing LocationId on 3 play sessions returns 3 and, with saveChanges true, saves once.
    /// </summary>
    public async Task<int> UpdateAsync<T>(Expression<Func<T, bool>> where, Action<T> update, bool suppressSync = false, bool saveChanges = true)
        where T : UserEntity
    {
        var list = await DataContext.Set<T>().Where(where).ToListAsync();
        var numberAffected = list?.Count ?? 0;

        if (numberAffected > 0)
        {
            list.ForEach(update);

            if (saveChanges)
                await Commit(suppressSync);
        }

        return numberAffected;
    }

    /// <summary>
    /// Adds the item when IsNew is true; otherwise it only stamps UpdatedOn. The update branch does
    /// not attach the item, so its changes reach the database only if the context already tracks
    /// it, for instance after GetByIdAsync with writeable true. A null item returns null without
    /// touching the database. The event goes out only when suppressEvent is false and sendEvent is
    /// true.
    /// </summary>
    public async Task<DbResult<T>> UpsertAsync<T, TEvent>(T item, bool suppressEvent = false, bool suppressSync = false, bool sendEvent = true)
        where T : UserEntity
        where TEvent : PubSubEvent<T>, new()
    {
        if (item == null) return null;

        Helper.LogDebug(item.ToString() ?? "");

        //Decide if we want to add or update
        if (item.IsNew)
        {
            // Any Id already on a new item is replaced by a fresh one from Helper.NewBase64.
            item.Id = Helper.NewBase64();
            item.CreatedOn = DateTime.Now;
            item.UpdatedOn = DateTime.Now;

            // Runs after the Id is set and before AddAsync, because the board game's media and
            // link rows copy this Id as their BoardGameId.
            await ExtraActionForAddAsync(item);

            await DataContext.AddAsync(item);
        }
        else
        {
            item.UpdatedOn = DateTime.Now;
        }

        // Saves everything pending in the shared context, not only this item.
        await Commit(suppressSync);

        if (!suppressEvent && sendEvent) WeakReferenceMessenger.Default.Send(new TEvent { Parameter = item });


        return new DbResult<T>(item);
    }

    /// <summary>
    /// Only board games need extra work on add; any other type returns at once.
    /// </summary>
    private async Task ExtraActionForAddAsync<T>(T item)
    {
        if (item is not BoardGame boardGame) return;

        await ExtraActionForAddBoardGameAsync(boardGame);
    }

    /// <summary>
    /// Gives each media and link item of a new board game its own Id and timestamps and points it
    /// at the game. It then stages them for insert in the same save as the game. A null collection
    /// is skipped.
    /// </summary>
    private async Task ExtraActionForAddBoardGameAsync(BoardGame item)
    {
        if (item.Media != null)
        {
            item.Media.ForEach(media =>
            {
                media.Id = Helper.NewBase64();
                media.CreatedOn = DateTime.Now;
                media.UpdatedOn = DateTime.Now;
                media.BoardGameId = item.Id;
            });
            await DataContext.AddRangeAsync(item.Media);
        }

        if (item.LinkItems != null)
        {
            item.LinkItems.ForEach(linkItem =>
            {
                linkItem.Id = Helper.NewBase64();
                linkItem.CreatedOn = DateTime.Now;
                linkItem.UpdatedOn = DateTime.Now;
                linkItem.BoardGameId = item.Id;
            });
            await DataContext.AddRangeAsync(item.LinkItems);
        }
    }
    #endregion

    #region Boardgames
    /// <summary>
    /// True when any board game has a CollectionId outside the given list, or has none at all.
    /// Example: with ids A and B, a game in collection C or with an empty CollectionId makes the
    /// result true.
    /// </summary>
    public async Task<bool> HasBoardGamesWithoutCollectionIds(IEnumerable<string> collectionIds)
    {
        return await DataContext.BoardGames.AnyAsync(x => !collectionIds.Contains(x.CollectionId) || x.CollectionId == null || x.CollectionId == "");
    }

    /// <summary>
    /// Runs the list query restricted to one id, with no filter object; the sort order does not
    /// matter for a single row. Returns null when the game does not exist.
    /// </summary>
    public async Task<BoardGameForList> GetBoardGameForListById(string boardgameId)
    {
        var list = await GetBoardGamesForList(null, SortBy.Name_Asc, boardgameId);

        return list?.FirstOrDefault();
    }

    public async Task<List<BoardGameForList>> GetBoardGamesForListByFilter(BoardGameFilter filter, SortBy sortBy)
    {
        return await GetBoardGamesForList(filter, sortBy);
    }

    /// <summary>
    /// Builds the SQL in the DataContext and maps each row by column position. Indexes 0 to 16 must
    /// match the column order of GetSqlBuilderForBoardGamesForList, so adding or moving a column
    /// means changing both. The elapsed time is logged in finally, so it is written even when the
    /// query throws.
    /// </summary>
    private async Task<List<BoardGameForList>> GetBoardGamesForList(BoardGameFilter filter, SortBy sortBy, string boardgameId = null)
    {
        var sw = Stopwatch.StartNew();

        try
        {
            // The filter, the sort and the optional single id all go into the SQL builder; nothing
            // is filtered in memory.
            var sqlBuilder = DataContext.GetSqlBuilderForBoardGamesForList(filter, sortBy, boardgameId);

            return await DataContext.ExecuteSqlBuilderListAsync(sqlBuilder, x =>
                new BoardGameForList
                {
                    Id = x.Get(0, (string)null),
                    IsDigital = x.Get(1, false),
                    IsFavorite = x.Get(2, false),
                    Name = x.Get(3, (string)null),
                    NameToSortOn = x.Get(4, (string)null),
                    PublishedYear = x.Get(5, 0),
                    ImageUrl = x.Get(6, (string)null),
                    AveragePlayTimeInMinutesLow = x.Get(7, 0),
                    AveragePlayTimeInMinutesHigh = x.Get(8, 0),
                    NumberOfPlayersMinimum = x.Get(9, 0),
                    NumberOfPlayersMaximum = x.Get(10, 0),
                    MinimumAge = x.Get(11, 0),
                    ScoreInPercentage = x.Get(12, 0),
                    Weight_x1000 = x.Get(13, 0),
                    ParentGameId = x.Get(14, (string)null),
                    Edition = x.Get(15, (string)null),
                    Tags = x.Get(16, (string)null)
                });
        }
        finally
        {
            Helper.LogDebug($"Get List (BG): {sw.ElapsedMilliseconds}ms.");
        }
    }

    /// <summary>
    /// Builds the edit model from the tracked entity, then adds the media, complexity, language
    /// dependency, and the tags, categories, mechanics and types linked to the game. Expects an
    /// existing id, because a missing game makes the mapping throw. Zero or unset numbers map to
    /// null strings so the edit fields start empty: 0 minimum players gives null, and 4 gives "4".
    /// </summary>
    public async Task<Dradavex.MyBoardGameCollection.ViewModels.BoardGameEditFull.BoardGameForEdit> GetBoardGameForEditByIdAsync(string id)
    {
        var item = DataContext.BoardGames.FirstOrDefault(x => x.Id == id);

        // Dates before the cutoff count as unset: PurchasedOn needs a year of 1950 or later, and
        // LoanedOn a year after 1950. A price is shown only when above zero, formatted with the
        // invariant culture, so 12.5 becomes "12.5" on any device.
        var mapped = new Dradavex.MyBoardGameCollection.ViewModels.BoardGameEditFull.BoardGameForEdit
        {
            // We need to keep a reference to the source to make sure we can use
            // this model for Cloud import or BoardGameGeek Backup JSON import
            Source = item,

            Id = item.Id,
            CloudId = item.CloudId,
            CollectionId = item.CollectionId,
            ParentGameId = item.ParentGameId,
            AlternativeNamesAsString = Helper.JoinForEdit(item.AlternativeNames),
            ArtistsAsString = Helper.JoinForEdit(item.Artists),
            AwardsAsString = Helper.JoinForEdit(item.Awards),
            DesignersAsString = Helper.JoinForEdit(item.Designers),
            PublishersAsString = Helper.JoinForEdit(item.Publishers),
            Notes = item.Notes,
            Description = item.Description,
            ImageUrl = item.ImageUrl,
            ImageUrlThumb = item.ImageUrlThumb,
            PurchasedPrice = item.PurchasedPrice > 0
                ? item.PurchasedPrice.ToString(CultureInfo.InvariantCulture)
                : null,
            PurchasedPriceCurrency = item.PurchasedPriceCurrency,
            PurchasedOn = item.PurchasedOn.Year >= 1950 ? item.PurchasedOn.Date : null,

            MinPlayersAsString = item.NumberOfPlayersMinimum > 0 ? $"{item.NumberOfPlayersMinimum}" : null,
            MaxPlayersAsString = item.NumberOfPlayersMaximum > 0 ? $"{item.NumberOfPlayersMaximum}" : null,
            MinPlaytimeAsString = item.AveragePlayTimeInMinutesLow > 0 ? $"{item.AveragePlayTimeInMinutesLow}" : null,
            MaxPlaytimeAsString = item.AveragePlayTimeInMinutesHigh > 0 ? $"{item.AveragePlayTimeInMinutesHigh}" : null,
            MinAgeAsString = item.MinimumAge > 0 ? $"{item.MinimumAge}" : null,
            Name = item.Name,
            Edition = item.Edition,
            NameToSortOn = item.NameToSortOn,
            LoanedByPersonId = item.LoanedByPersonId,
            LoanedOn = item.LoanedOn.Year > 1950 ? item.LoanedOn.Date : null,
            IsDigital = item.IsDigital,
            Barcode = item.Barcode,
            PublishedYearAsString = item.PublishedYear > 0 ? item.PublishedYear.ToString() : null,
            ScoreInPercentAsString = item.ScoreInPercent > 0 ? item.ScoreInPercent.ToString() : null,
            //This is needed
            Media = new ObservableCollection<Media>(item.Media ?? new List<Media>()),
            LanguageId = item.LanguageId
        };

        // Media is reloaded from its own table rather than taken from the navigation property. It
        // replaces the collection set in the initializer above.
        var media = await DataContext.Media.Where(x => x.BoardGameId == id).ToListAsync();

        Complexity complexity;

        // An explicit ComplexityId wins; otherwise the weight picks the complexity whose half-open
        // range contains it. Example: Weight_x1000 2500 matches a row with Min_x1000 2000 and
        // Max_x1000 3000, while 3000 would match the next range.
        if (!string.IsNullOrEmpty(item.ComplexityId))
            complexity = await DataContext.Complexities.AsNoTracking().FirstOrDefaultAsync(x => x.Id == item.ComplexityId);
        else
            complexity = await DataContext.Complexities.AsNoTracking().FirstOrDefaultAsync(x =>
                x.Min_x1000 <= item.Weight_x1000 && item.Weight_x1000 < x.Max_x1000);

        LanguageDependency languageDependency = null;

        // A LanguageDependency of zero or less means none is set, so no lookup is made.
        if (item.LanguageDependency > 0)
            languageDependency =
                await DataContext.LanguageDependencies.AsNoTracking().FirstOrDefaultAsync(x =>
                    x.DependencyLevel == item.LanguageDependency);


        // Each of these four queries runs SQL from the context's builders for this game id and
        // returns untracked reference rows.
        var tag = await DataContext.Tags.FromSqlBuilder(DataContext.GetSqlBuilderForUsedTags(id)).AsNoTracking().ToArrayAsync();

        var category = await DataContext.Categories.FromSqlBuilder(DataContext.GetSqlBuilderForUsedCategories(id)).AsNoTracking().ToArrayAsync();

        var mechanic = await DataContext.Mechanics.FromSqlBuilder(DataContext.GetSqlBuilderForUsedMechanics(id)).AsNoTracking().ToArrayAsync();

        var types = await DataContext.Types.FromSqlBuilder(DataContext.GetSqlBuilderForUsedTypes(id)).AsNoTracking().ToArrayAsync();

        // Source and the edit model end up holding the same freshly loaded media rows.
        item.Media = media;

        mapped.Media = new ObservableCollection<Media>(item.Media);

        // The weight text has two decimals in the current culture, such as 2.50 or 2,50.
        if (complexity is not null)
            mapped.SetWeigh(complexity, $"{item.Weight:0.00}");

        if (languageDependency is not null) mapped.LanguageDependency = languageDependency;

        if (tag is not null) mapped.Tags = tag;

        if (category is not null) mapped.Categories = category;

        if (mechanic is not null) mapped.Mechanics = mechanic;

        if (types != null) mapped.Types = types;

        return mapped;
    }

    /// <summary>
    /// Works out the difference between the old and new link ids of one type and writes only that
    /// difference. Matching ids are removed from both lists, so both of the caller's lists are
    /// changed. Example: old [a, b, c] and new [b, d] leave old [a, c] and new [d]. Links a and c
    /// are deleted and d is inserted, all in the one Commit at the end.
    /// </summary>
    public async Task InsertAndDeleteBoardGameLinks(string boardgameId, LinkTypes type, List<string> oldCollection, List<string> newCollection)
    {
        // Walking backwards stops RemoveAt from shifting entries not yet visited. Each match
        // removes one occurrence from each list, so duplicates pair off one by one.
        for (var iOld = oldCollection.Count - 1; iOld >= 0; iOld--)
        {
            var index = newCollection.FindIndex(x => x == oldCollection[iOld]);

            if (index >= 0)
            {
                newCollection.RemoveAt(index);
                oldCollection.RemoveAt(iOld);
            }
        }

        //Remove the ones that are old
        await DeleteAsync<BoardGameLink>(x =>
            x.BoardGameId == boardgameId && x.LinkType == type && oldCollection.Contains(x.LinkId), false, false);
        //Add the ones that are new
        await DataContext.AddRangeAsync(newCollection.Select(x => new BoardGameLink
        {
            Id = Helper.NewBase64(),
            CreatedOn = DateTime.Now,
            UpdatedOn = DateTime.Now,
            BoardGameId = boardgameId,
            LinkType = type,
            LinkId = x
        }).ToList());

        // Saves the deletes staged by DeleteAsync, which was called with saveChanges false,
        // together with the new links.
        await Commit();
    }

    #endregion

    #region Commit
    /// <summary>
    /// Saves every change pending in the shared context and accepts them on success. Most write
    /// methods end here. CreateDefaultCollection and the doubles methods call SaveChangesAsync
    /// directly, and the raw-SQL methods run without it.
    /// </summary>
    public async Task Commit(bool suppressSync = false)
    {
        await DataContext.SaveChangesAsync(true, CancellationToken.None);
    }
    #endregion

    #region Boardgames
        /// <summary>
        /// Reads one row through the detail SQL builder, shapes it for display, then adds the
        /// game's media split into images and other media. Expects an existing id, because the
        /// result is used below without a null check. Range texts collapse equal or reversed
        /// bounds: play times 30 and 60 give "30-60", 45 and 45 give "45", and both zero give "?".
        /// Player counts follow the same rule.
        /// </summary>
        public async Task<BoardGameForDetail> GetBoardGameForDetailById(string id)
    {
        var bg = DataContext.BoardGameDetail.FromSqlBuilder(DataContext.GetSqlBuilderForBoardGameForDetail(id));

        // The projection calls Helper methods that have no SQL form, so it runs on the rows after
        // they are read. Prices are stored times 1000, so 12500 becomes "12.50" with the current
        // culture's separator, and weight 2750 becomes 2.75.
        var item = await bg.Select(x =>
                new BoardGameForDetail
                {
                    Id = x.Id,
                    AgeMin = $"{x.MinimumAge}+",
                    AlternativeNames = Helper.ConvertFromString(x.AlternativeNamesAsString),
                    Artists = Helper.ConvertFromString(x.ArtistsAsString),
                    Awards = Helper.ConvertFromString(x.AwardsAsString),
                    Barcode = x.Barcode,
                    Categories = Helper.ConvertFromString(x.Categories),
                    CloudId = x.CloudId,
                    ComplexityText = x.ComplexityText,
                    Description = x.Description,
                    Designers = Helper.ConvertFromString(x.DesignersAsString),
                    Duration = x.AveragePlayTimeInMinutesLow == 0 && x.AveragePlayTimeInMinutesHigh == 0
                        ? "?"
                        : x.AveragePlayTimeInMinutesLow < x.AveragePlayTimeInMinutesHigh
                            ? string.Format("{0}-{1}", x.AveragePlayTimeInMinutesLow,
                                x.AveragePlayTimeInMinutesHigh)
                            : string.Format("{0}", x.AveragePlayTimeInMinutesLow),
                    Edition = x.Edition,
                    ExpansionNames = Helper.ConvertFromString(x.Expansions),
                    ImageUrl = x.ImageUrl,
                    ImageUrlThumb = x.ImageUrlThumb,
                    IsDigital = x.IsDigital,
                    IsFavorite = x.IsFavorite,
                    LanguageDependencyText = x.LanguageDependencyText,
                    LanguageText = x.LanguageText,
                    LoanedByPersonName = x.LoanedByPersonName,
                    LoanedOn = x.LoanedOn,
                    Mechanics = Helper.ConvertFromString(x.Mechanics),
                    Name = x.Name,
                    Notes = x.Notes,
                    NumberOfPlayers = x.NumberOfPlayersMinimum == 0 && x.NumberOfPlayersMaximum == 0
                        ? "?"
                        : x.NumberOfPlayersMinimum < x.NumberOfPlayersMaximum
                            ? $"{x.NumberOfPlayersMinimum}-{x.NumberOfPlayersMaximum}"
                            : $"{x.NumberOfPlayersMinimum}",
                    ParentGameName = x.ParentGameName,
                    ParentGameId = x.ParentGameId,
                    PlayedAsString = x.PlayedCount > 0
                        ? string.Format(AppResources.PlayedGameCountLastOn, x.PlayedCount,
                            Helper.ConvertDateToUIString(x.LastPlayedOn) ?? "")
                        : null,
                    Publishers = Helper.ConvertFromString(x.PublishersAsString),
                    PurchasedOn = x.PurchasedOn ?? DateTime.MinValue,
                    PurchasedPrice = x.PurchasedPrice_x1000 > 0
                        ? (x.PurchasedPrice_x1000 / 1000f).ToString("F2")
                        : null,
                    PurchasedPriceCurrency = x.PurchasedPrice_x1000 > 0 ? x.PurchasedPriceCurrency : null,
                    ScoreInPercent = x.ScoreInPercent > 0 ? x.ScoreInPercent.ToString() : null,
                    Types = Helper.ConvertFromString(x.Types),
                    Tags = Helper.ConvertFromString(x.Tags),
                    Weight = x.Weight_x1000 / 1000.0,
                    Year = x.PublishedYear >= 0 ? x.PublishedYear.ToString() : ""
                })
            .AsNoTracking().FirstOrDefaultAsync();


        // Media is read in a separate query and split: images go to one list and every other type
        // to the other.
        var mediaItem = await DataContext.Media.Where(x => x.BoardGameId == id).AsNoTracking().ToListAsync();

        var images = new List<MediaForDetail>();
        var other = new List<MediaForDetail>();

        foreach (var media in mediaItem)
        {
            var detailItem = new MediaForDetail
            {
                Id = media.Id,
                Name = media.Name,
                Url = media.Url,
                UrlThumb = media.UrlThumb,
                BoardGameId = media.BoardGameId,
                Type = media.Type,
                IsCustom = media.IsCustom
            };

            if (media.Type == MediaTypes.Image)
                images.Add(detailItem);
            else
                other.Add(detailItem);
        }

        // false sorts before true, so non-custom images come before custom ones. List.Sort is not
        // stable, so the order within each group is not kept.
        images.Sort((a, b) => a.IsCustom.CompareTo(b.IsCustom));

        // Non-image media is grouped by the numeric order of MediaTypes.
        other.Sort((a, b) => a.Type.CompareTo(b.Type));

        // We have to add the main image
        images.Insert(0, new MediaForDetail
        {
            Id = null,
            Name = item.Name,
            Url = item.ImageUrl,
            UrlThumb = item.ImageUrlThumb,
            BoardGameId = item.Id,
            Type = MediaTypes.Image,
            IsCustom = false
        });

        // The main image inserted above has a null Id, which sets it apart from real Media rows,
        // and it always sits first.
        item.MediaImages = new ObservableCollection<MediaForDetail>(images);
        item.MediaWithoutImages = new ObservableCollection<MediaForDetail>(other);

        return item;
    }

    /// <summary>
    /// Maps cloud ids to local Ids for any entity that carries a CloudId. Unknown cloud ids yield
    /// nothing, and the result follows database order, so positions do not line up with the input.
    /// </summary>
    public async Task<List<string>> GetIdsForCloudIdsAsync<T>(IEnumerable<int> cloudIds)
        where T : CloudSystemEntity
    {
        return await DataContext.Set<T>().AsNoTracking().Where(x => cloudIds.Contains(x.CloudId)).Select(x => x.Id)
            .ToListAsync();
    }
    /// <summary>
    /// Rows come straight from the builder's SQL into the BoardGameBasic set, untracked.
    /// </summary>
    public async Task<List<BoardGameBasic>> GetBoardGameNamesWithCollectionName()
    {
        var sqlBuilder = DataContext.GetSqlBuilderForBoardGameNamesWithCollectionName();

        return await DataContext.BoardGameBasic.FromSqlBuilder(sqlBuilder).AsNoTracking().ToListAsync();
    }

    /// <summary>
    /// Same pattern, with each row also carrying its collection's color.
    /// </summary>
    public async Task<List<BoardGameBasicWithCollectionColor>> GetBoardGamesWithCollectionColor()
    {
        var sqlBuilder = DataContext.GetSqlBuilderForBoardGameBasicColor();

        return await DataContext.BoardGameBasicWithCollectionColor.FromSqlBuilder(sqlBuilder).AsNoTracking().ToListAsync();
    }
    #endregion

    #region PlaySessions
    /// <summary>
    /// Returns null when no session has the id.
    /// </summary>
    public async Task<PlaySessionWithPlayers> GetPlaySessionWithPlayersById(string playsessionId)
    {
        var sqlBuilder = DataContext.GetSqlBuilderForPlaySessionWithPlayers(playsessionId);

        return await DataContext.PlaySessionWithPlayers.FromSqlBuilder(sqlBuilder).AsNoTracking().FirstOrDefaultAsync();
    }

    /// <summary>
    /// Reads every session through SQL, then filters in memory when a filter is given. The filter
    /// is lower-cased and split on single spaces. Each term must appear in at least one of
    /// location, notes, game title, players, or the played date and time. Example: "kitchen chess"
    /// keeps a chess session held in the kitchen but drops one that only matches "chess".
    /// </summary>
    public async Task<List<PlaySessionWithPlayers>> GetPlaySessionsWithPlayers(string filterOn)
    {
        var sqlBuilder = DataContext.GetSqlBuilderForPlaySessionWithPlayers(null);

        var items = await DataContext.PlaySessionWithPlayers.FromSqlBuilder(sqlBuilder).AsNoTracking().ToListAsync();

        //If we do not have a filter, we can just return the whole thing
        if (string.IsNullOrEmpty(filterOn))
            return items;

        //Ok, we have a filter, so we do not use SQL but Linq to filter things
        filterOn = filterOn.ToLowerInvariant();

        // Repeated spaces produce empty terms, and an empty term is contained in any string, so it
        // matches every session.
        var filterItems = filterOn.Split(' ');

        return items.Where(x =>
        {
            foreach (var item in filterItems)
            {
                // Dates are compared through the current culture's long date and time strings, so
                // which words match, such as month names, depends on the device language.
                var match = false;

                if (x.LocationName?.ToLowerInvariant().Contains(item) ?? false)
                    match = true;
                else if (x.Notes?.ToLowerInvariant().Contains(item) ?? false)
                    match = true;
                else if (x.PlayedGameTitle?.ToLowerInvariant().Contains(item) ?? false)
                    match = true;
                else if (x.PlayersAsString?.ToLowerInvariant().Contains(item) ?? false)
                    match = true;
                else if (x.PlayedOn.ToLongDateString().ToLowerInvariant().Contains(item))
                    match = true;
                else if (x.PlayedOn.ToLongTimeString().ToLowerInvariant().Contains(item))
                    match = true;

                // A term that matches no field rejects the session at once, and the later terms
                // are not checked.
                if (!match)
                    return false;
            }

            return true;
        }).ToList();
    }
    #endregion

    #region Collection
    /// <summary>
    /// Rows come from the builder's SQL, and only Id, Name and Description are kept in the list
    /// model.
    /// </summary>
    public async Task<List<CollectionForList>> GetCollectionsWithBoardGameCountInNameAsync()
    {
        var sqlBuilder = DataContext.GetSqlBuilderForCollectionsWithBoardGameCountInName();

        return await DataContext.Collections?.FromSqlBuilder(sqlBuilder).AsNoTracking().Select(x =>
            new CollectionForList
            {
                Id = x.Id,
                Name = x.Name,
                Description = x.Description
            }).ToListAsync();
    }

    /// <summary>
    /// When the builder returns no rows, this falls back to every collection, so the caller still
    /// gets a list to show.
    /// </summary>
    public async Task<List<CollectionForList>> GetCollectionsWithBoardGamesAsync()
    {
        var sqlBuilder = DataContext.GetSqlBuilderForCollectionsWithBoardGames();

        var items = await DataContext.Collections?.FromSqlBuilder(sqlBuilder).AsNoTracking().Select(x => new CollectionForList
            {
                Id = x.Id,
                Name = x.Name,
                Description = x.Description
            }).ToListAsync();

        if (items?.Count == 0)
        {
            return await DataContext.Collections.Select(x => new CollectionForList
            {
                Id = x.Id,
                Name = x.Name,
                Description = x.Description
            }).ToListAsync();
        }

        return items;
    }

    /// <summary>
    /// A null id asks the builder for categories across all games; GetBoardGameForEditByIdAsync
    /// calls the same builder with one game id.
    /// </summary>
    public async Task<List<Category>> GetCategoriesUsedInBoardGames()
    {
        return await DataContext.Categories.FromSqlBuilder(DataContext.GetSqlBuilderForUsedCategories(null)).ToListAsync();
    }

    /// <summary>
    /// Same as GetCategoriesUsedInBoardGames, for mechanics.
    /// </summary>
    public async Task<List<Mechanic>> GetMechanicsUsedInBoardGames()
    {
        return await DataContext.Mechanics.FromSqlBuilder(DataContext.GetSqlBuilderForUsedMechanics(null)).ToListAsync();
    }
    #endregion

    #region Backup
        /// <summary>
        /// Deletes user rows with SQL from the context's builder, outside the change tracker. The
        /// Clear afterwards also throws away any changes that were staged but not yet saved.
        /// </summary>
        public async Task PurgeUserDataAsync()
    {
        await DataContext.ExecuteSqlBuilderAsync(DataContext.GetSqlBuilderForPurgingAllUserData());
        // The rows are gone, so the context must no longer track them (a restore adds rows with the same Ids).
        DataContext.ChangeTracker.Clear();
    }

    /// <summary>
    /// Snapshots ten user tables, each read whole into memory without tracking. Reference tables
    /// such as Complexities, Categories, Mechanics, LanguageDependencies and Types are not
    /// included.
    /// </summary>
    public async Task<BackupData> GetBackupDataAsync()
    {
        var collections = await DataContext.Collections?.AsNoTracking().ToListAsync();
        var languages = await DataContext.Languages?.AsNoTracking().ToListAsync();
        var tags = await DataContext.Tags?.AsNoTracking().ToListAsync();
        var medias = await DataContext.Media?.AsNoTracking().ToListAsync();
        var boardgames = await DataContext.BoardGames?.AsNoTracking().ToListAsync();
        var boardgameLinks = await DataContext.BoardGameLinks?.AsNoTracking().ToListAsync();
        var persons = await DataContext.Persons?.AsNoTracking().ToListAsync();
        var locations = await DataContext.Locations?.AsNoTracking().ToListAsync();
        var playSessions = await DataContext.PlaySessions?.AsNoTracking().ToListAsync();
        var playSessionPlayers = await DataContext.PlaySessionPlayers?.AsNoTracking().ToListAsync();
        return new BackupData
        {
            Collections = collections,
            Languages = languages,
            Tags = tags,
            Medias = medias,
            Boardgames = boardgames,
            BoardgameLinks = boardgameLinks,
            Persons = persons,
            Locations = locations,
            PlaySessions = playSessions,
            PlaySessionPlayers = playSessionPlayers
        };
    }

    /// <summary>
    /// Optionally wipes user data first, then stages every non-empty list of the backup for insert
    /// and writes them all in one Commit. If that save throws, the exception reaches the caller,
    /// but the purge has already run by then. Each list must be non-null, because Any is called on
    /// it directly. With purgeCurrent false, the rows are added next to existing data with their
    /// backed-up Ids.
    /// </summary>
    public async Task<bool> RestoreBackupAsync(BackupData data, bool purgeCurrent = true)
    {
        if (purgeCurrent)
        {
            await PurgeUserDataAsync();
        }

        if (data.Boardgames.Any())
        {
            await DataContext.AddRangeAsync(data.Boardgames);
        }
        if (data.BoardgameLinks.Any())
        {
            await DataContext.AddRangeAsync(data.BoardgameLinks);
        }
        if (data.Collections.Any())
        {
            await DataContext.AddRangeAsync(data.Collections);
        }
        if (data.Languages.Any())
        {
            await DataContext.AddRangeAsync(data.Languages);
        }
        if (data.Medias.Any())
        {
            await DataContext.AddRangeAsync(data.Medias);
        }
        if (data.Tags.Any())
        {
            await DataContext.AddRangeAsync(data.Tags);
        }
        if (data.PlaySessions.Any())
        {
            await DataContext.AddRangeAsync(data.PlaySessions);
        }
        if (data.Persons.Any())
        {
            await DataContext.AddRangeAsync(data.Persons);
        }
        if (data.Locations.Any())
        {
            await DataContext.AddRangeAsync(data.Locations);
        }
        if (data.PlaySessionPlayers.Any())
        {
            await DataContext.AddRangeAsync(data.PlaySessionPlayers);
        }

        //Lets save
        await Commit();

        return true;
    }
    #endregion

    #region Import and Edit
    /// <summary>
    /// Translates cloud category and mechanic ids into local Ids and picks the complexity for a
    /// weight, treating null id arrays as empty. The weight is scaled by 1000 and truncated, so
    /// 2.4567 becomes 2456. That value falls in the range whose Min_x1000 is at most 2456 and whose
    /// Max_x1000 is above it.
    /// </summary>
    public async Task<SupportingDataForCloudToBoardGame> GetSupportingDataForCloudToBoardGame(int[] categoryCloudIds,
        int[] mechanicCloudIds, double weight)
    {
        var categoryIds = await DataContext.Set<Category>().AsNoTracking().Where(x => (categoryCloudIds ?? new int[0]).Contains(x.CloudId)).Select(x => x.Id).ToArrayAsync();

        var mechanicIds = await DataContext.Set<Mechanic>().AsNoTracking().Where(x => (mechanicCloudIds ?? new int[0]).Contains(x.CloudId)).Select(x => x.Id).ToArrayAsync();

        var weight_x1000 = (int)(weight * 1000);

        var complexity = await DataContext.Set<Complexity>().AsNoTracking()
            .FirstOrDefaultAsync(x => x.Min_x1000 <= weight_x1000 && weight_x1000 < x.Max_x1000);

        return new SupportingDataForCloudToBoardGame
        {
            CategoryIds = categoryIds,
            MechanicIds = mechanicIds,
            Complexity = complexity
        };
    }

    /// <summary>
    /// Gathers what the board game edit screen offers for selection. Collections, languages and
    /// persons are cut down to Id and Name and sorted by name. Complexities come in range order and
    /// language dependencies by level, both ascending.
    /// </summary>
    public async Task<SupportingDataForBoardGameEdit> GetSupportingDataForEditBoardGameScreenAsync()
    {
        var currencies = CurrencyHelper.Instance.GetCurrencies();

        var collections = await DataContext.Collections.AsNoTracking().Select(x => new Collection
        {
            Id = x.Id,
            Name = x.Name
        }).OrderBy(x => x.Name).ToListAsync();

        var languages = await DataContext.Languages.AsNoTracking().Select(x => new Language
        {
            Id = x.Id,
            Name = x.Name
        }).OrderBy(x => x.Name).ToListAsync();
        var complexities = await DataContext.Complexities.AsNoTracking().OrderBy(x => x.Min_x1000).ToListAsync();
        var languageDependencies =
            await DataContext.LanguageDependencies.AsNoTracking().OrderBy(x => x.DependencyLevel).ToListAsync();
        var persons = await DataContext.Persons.AsNoTracking().Select(x => new Person
        {
            Id = x.Id,
            Name = x.Name
        }).OrderBy(x => x.Name).ToListAsync();
        // Games are sorted before the projection, so they too come back ordered by name.
        var games = await DataContext.BoardGames.AsNoTracking().OrderBy(x => x.Name).Select(x => new BoardGame
        {
            Id = x.Id,
            Name = x.Name,
            CollectionId = x.CollectionId
        }).ToListAsync();

        return new SupportingDataForBoardGameEdit
        {
            Currencies = currencies,
            Collections = collections,
            Complexities = complexities,
            Games = games,
            Languages = languages,
            LanguageDependencies = languageDependencies,
            Persons = persons
        };
    }
    #endregion

    #region PlaySession
        /// <summary>
        /// Supplies the play session editor and passes this repository along with the data. Colors
        /// are the distinct, non-empty ColorName values already stored on session players.
        /// </summary>
        public async Task<SupportingDataForPlaySessionEdit> GetSupportingDataForPlaySessionEditAsync()
    {
        var collections = await DataContext.Collections.AsNoTracking().Select(x => new Collection
        {
            Id = x.Id,
            Name = x.Name
        }).OrderBy(x => x.Name).ToListAsync();
        var locations = await DataContext.Locations.AsNoTracking().ToListAsync();
        var boardGames = await DataContext.BoardGames.AsNoTracking().Select(x => new BoardGame
        {
            Id = x.Id,
            Name = x.Name,
            CollectionId = x.CollectionId
        }).OrderBy(x => x.Name).ToListAsync();
        var persons = await DataContext.Persons.AsNoTracking().ToListAsync();

        var colors = await DataContext.PlaySessionPlayers.AsNoTracking().Where(x => x.ColorName != null && x.ColorName != "")
            .Select(x => x.ColorName).Distinct().ToListAsync();

        return new SupportingDataForPlaySessionEdit
        {
            DataRepository = this,
            Collections = collections,
            Locations = locations,
            BoardGames = boardGames,
            Persons = persons,
            Colors = colors
        };
    }
    #endregion

    #region BoardgameGeek
    /// <summary>
    /// Loads the current collections, persons, locations and tags in full. Board games keep only
    /// Id, CloudId, Name, Notes and CollectionId, and play sessions only Id and Notes.
    /// </summary>
    public async Task<SupportingDataForImportBoardGameGeek> GetSupportingDataForImportBoardGameGeek()
    {
        var collections = await DataContext.Collections.AsNoTracking().ToListAsync();
        var boardgames = await DataContext.BoardGames.AsNoTracking().Select(x => new BoardGame
        {
            Id = x.Id,
            CloudId = x.CloudId,
            Name = x.Name,
            Notes = x.Notes,
            CollectionId = x.CollectionId
        }).ToListAsync();
        var persons = await DataContext.Persons.AsNoTracking().ToListAsync();
        var locations = await DataContext.Locations.AsNoTracking().ToListAsync();
        var playSessions = await DataContext.PlaySessions.AsNoTracking().Select(x => new PlaySession
        {
            Id = x.Id,
            Notes = x.Notes
        }).ToListAsync();
        var tags = await DataContext.Tags.AsNoTracking().ToListAsync();

        return new SupportingDataForImportBoardGameGeek()
        {
            BoardGames = boardgames,
            Collections = collections,
            Persons = persons,
            Locations = locations,
            PlaySessions = playSessions,
            Tags = tags
        };
    }
    #endregion

    #region Statistics
        /// <summary>
        /// With no play sessions at all, returns an empty StatisticsData and skips the SQL.
        /// Otherwise the single row is read by position. Columns 0 to 2 are counts, where null
        /// becomes 0. Columns 3 to 5 are joined strings, where Helper.StringSplitString is replaced
        /// by a newline and null stays null.
        /// </summary>
        public async Task<StatisticsData> GetPlaySessionStatisticsAsync()
    {
        var any = await DataContext.PlaySessions.AnyAsync();

        if (!any) return new StatisticsData();

        var sqlBuilder = DataContext.GetSqlBuilderForStatistics();

        return await DataContext.ExecuteSqlBuilderAsync(sqlBuilder, x =>
            new StatisticsData
            {
                UniqueGamesPlayed = !x.IsDBNull(0) ? x.GetInt32(0) : 0,
                GamesPlayed = !x.IsDBNull(1) ? x.GetInt32(1) : 0,
                TimePlayedInMinutes = !x.IsDBNull(2) ? x.GetInt32(2) : 0,
                MostPopularGames = !x.IsDBNull(3) ? x.GetString(3).Replace(Helper.StringSplitString, "\n") : null,
                MostPopularLocations = !x.IsDBNull(4) ? x.GetString(4).Replace(Helper.StringSplitString, "\n") : null,
                MostPopularPlayers = !x.IsDBNull(5) ? x.GetString(5).Replace(Helper.StringSplitString, "\n") : null
            });
    }
    #endregion

    #region Default data
            /// <summary>
            /// Runs from the DataContext getter on first access. The two checks are separate, so a
            /// database that has a language but no collections gets only the default collections.
            /// </summary>
            private async Task EnsureBaseData()
    {
        if (!await HasAsync<Language>())
        {
            await CreateDefaultLanguage();
        }

        if (!await HasAsync<Collection>())
        {
            await CreateDefaultCollection();
        }
    }

    /// <summary>
    /// Goes through UpsertAsync, so it gets its Id and timestamps there when it reports IsNew, and
    /// a LanguageSavedEvent is sent.
    /// </summary>
    public async Task CreateDefaultLanguage()
    {
        var item = new Language
        {
            Name = "English",
            TwoLetterCode = "EN"
        };
        await UpsertAsync<Language, LanguageSavedEvent>(item, false, false);
    }

    /// <summary>
    /// Sets Ids and timestamps itself instead of using UpsertAsync, then saves the three rows
    /// directly.
    /// </summary>
    public async Task CreateDefaultCollection()
    {
        var items = new[]
        {
            new Collection
            {
                Id = Helper.NewBase64(),
                CreatedOn = DateTime.Now,
                UpdatedOn = DateTime.Now,
                Color = Microsoft.Maui.Graphics.Color.FromArgb("#C8E6C9"),
                Name = "Owned",
                Description = "Your board game collection. Your pride and joy :)"
            },
            new Collection
            {
                Id = Helper.NewBase64(),
                CreatedOn = DateTime.Now,
                UpdatedOn = DateTime.Now,
                Color = Microsoft.Maui.Graphics.Color.FromArgb("#FFE082"),
                Name = "Wishlist",
                Description = "Track what board games you would want to see in your collection."
            },
            new Collection
            {
                Id = Helper.NewBase64(),
                CreatedOn = DateTime.Now,
                UpdatedOn = DateTime.Now,
                Color = Microsoft.Maui.Graphics.Color.FromArgb("#81D4FA"),
                Name = "Played",
                Description = "Board games you have played but do not own or have on you wishlist. This allows you to still keep track what you play."
            }
        };

        await DataContext.AddRangeAsync(items);
        await DataContext.SaveChangesAsync(true, CancellationToken.None);

        // Tells listeners that the data changed as a whole, because no saved event was sent for
        // the individual collections.
        WeakReferenceMessenger.Default.Send(new DatabaseRefreshEvent());
    }
    #endregion

    #region Sync
    /// <summary>
    /// Reads the table name from T's Table attribute and updates the given ids in batches of
    /// MAX_ID_COUNT_USED. An empty list runs no statement.
    /// </summary>
    public async Task SetUpdatedOnToNowForTableAndIdsAsync<T>(List<string> ids)
        where T : UserEntity
    {
        var tableAttribute = (TableAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(TableAttribute));

        for (var i = 0; i < ids.Count; i += MAX_ID_COUNT_USED)
        {
            // The last batch takes the remainder: with 120 ids, i = 100 gives 100 + 50 < 120 as
            // false, so length is 20.
            var length = i + MAX_ID_COUNT_USED < ids.Count ? MAX_ID_COUNT_USED : ids.Count - i;
            await DataContext.ExecuteSqlBuilderAsync(DataContext.GetSqlBuilderForSetUpdatedOnToNowByTableAndIds(tableAttribute, ids.GetRange(i, length)));
        }
    }

    /// <summary>
    /// Uses the same statement builder as the batched method, called once with null in place of an
    /// id list.
    /// </summary>
    public async Task SetUpdatedOnToNowForTableAsync<T>()
        where T : UserEntity
    {
        var tableAttribute = (TableAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(TableAttribute));

        await DataContext.ExecuteSqlBuilderAsync(DataContext.GetSqlBuilderForSetUpdatedOnToNowByTableAndIds(tableAttribute, null));
    }
    #endregion

    #region ChangeIds
    /// <summary>
    /// The SQL runs at once, outside the change tracker, so entities this context already tracks
    /// keep the old id in memory.
    /// </summary>
    public async Task ReplaceLanguageIdByLanguageId(string oldLanguageId, string newLanguageId)
    {
        await DataContext.ExecuteSqlBuilderAsync(DataContext.GetSqlBuilderForReplacingLanguageIdByLanguageId(oldLanguageId, newLanguageId));
    }

    /// <summary>
    /// Same as the language method, for collection ids.
    /// </summary>
    public async Task ReplaceCollectionIdByCollectionId(string oldCollectionId, string newCollectionId)
    {
        await DataContext.ExecuteSqlBuilderAsync(DataContext.GetSqlBuilderForReplacingCollectionIdByCollectionId(oldCollectionId, newCollectionId));
    }
    #endregion

    #region Doubles
    /// <summary>
    /// Deletes collections that share a name and that no board game uses, leaving at least one per
    /// name. For each name, rows are walked from last to first, and an unused row is removed unless
    /// it is the only one left. Example: unused A, B and C named Owned lose C and B and keep A; if
    /// only C is used, C stays while A and B go.
    /// </summary>
    public async Task RemoveEmptyCollectionDoubles(bool surpressSync = false)
    {
        //Delete doubles
        var doubles = await DataContext.Collections.FromSqlBuilder(DataContext.GetSqlBuilderForNotUniqueCollectionNames()).ToListAsync();

        if (doubles.Count == 0) return;

        foreach (var double1 in doubles)
        {
            var items = await DataContext.Collections.Where(x => x.Name == double1.Name).ToListAsync();

            //We ensure that the last one is always kept
            for (var i = items.Count - 1; i >= 0; i--)
            {
                // This guard stops the walk when only the first row is left, which is what keeps
                // one row per name.
                if (i == 0 && items.Count == 1) break;

                // Runs one database query for each candidate row.
                if (!await DataContext.BoardGames.AnyAsync(x => x.CollectionId == items[i].Id))
                {
                    DataContext.Collections.Remove(items[i]);

                    items.RemoveAt(i);
                }
            }
        }

        // All removals are saved together once every name has been handled.
        await DataContext.SaveChangesAsync(true, CancellationToken.None);
    }

    /// <summary>
    /// Same cleanup for languages, where a row counts as used when a board game's LanguageId points
    /// to it.
    /// </summary>
    public async Task RemoveEmptyLanguageDoubles(bool surpressSync = false)
    {
        //Delete doubles
        var doubles = await DataContext.Languages.FromSqlBuilder(DataContext.GetSqlBuilderForNotUniqueLanguageNames()).ToListAsync();
            
        if (doubles.Count == 0) return;

        foreach (var double1 in doubles)
        {
            var items = await DataContext.Languages.Where(x => x.Name == double1.Name).ToListAsync();

            //We ensure that the last one is always kept
            for (var i = items.Count - 1; i >= 0; i--)
            {
                if (i == 0 && items.Count == 1) break;

                if (!await DataContext.BoardGames.AnyAsync(x => x.LanguageId == items[i].Id))
                {
                    DataContext.Languages.Remove(items[i]);

                    items.RemoveAt(i);
                }
            }
        }

        await DataContext.SaveChangesAsync(true, CancellationToken.None);
    }

    /// <summary>
    /// Renames collections whose names clash when case is ignored. Every collection in a clashing
    /// group, the first one included, gets " #n" appended, numbered from 1 per name in the order
    /// the rows come back. Example: "Owned" and "owned" become "Owned #1" and "owned #2".
    /// </summary>
    public async Task EnsureUniqueCollectionNamesAsync(bool surpressSync = false)
    {
        var list = await DataContext.Collections
            .FromSqlBuilder(DataContext.GetSqlBuilderForNotUniqueCollectionNames()).ToListAsync();

        if (list.Count == 0) return;

        var doubleHash = new HashSet<string>();

        foreach (var item in list)
        {
            // Upper-casing with the invariant culture makes the match independent of the device
            // language.
            doubleHash.Add(item.Name.ToUpperInvariant());
        }

        var titleHash = new Dictionary<string, int>();

        // Loaded with tracking so that SaveChangesAsync below saves the renames.
        var items = await GetAsync<Collection>(trackChanges: true);

        foreach (var item in items)
        {
            var compareTitle = item.Name.ToUpperInvariant();

            if (doubleHash.Contains(compareTitle))
            {
                //We have something to do
                if (titleHash.ContainsKey(compareTitle))
                {
                    titleHash[compareTitle]++;
                }
                else
                {
                    titleHash.Add(compareTitle, 1);
                }

                // The original text and casing are kept and only the suffix is added, so the new
                // names no longer clash.
                item.Name = item.Name + $" #{titleHash[compareTitle]}";
            }
        }

        await DataContext.SaveChangesAsync(true, CancellationToken.None);
    }

    /// <summary>
    /// Same renaming, applied to languages.
    /// </summary>
    public async Task EnsureUniqueLanguageNamesAsync(bool surpressSync = false)
    {
        var list = await DataContext.Languages
            .FromSqlBuilder(DataContext.GetSqlBuilderForNotUniqueLanguageNames()).ToListAsync();

        if (list.Count == 0) return;

        var doubleHash = new HashSet<string>();

        foreach (var item in list)
        {
            doubleHash.Add(item.Name.ToUpperInvariant());
        }

        var titleHash = new Dictionary<string, int>();

        var items = await GetAsync<Language>(trackChanges: true);

        foreach (var item in items)
        {
            var compareTitle = item.Name.ToUpperInvariant();

            if (doubleHash.Contains(compareTitle))
            {
                //We have something to do
                if (titleHash.ContainsKey(compareTitle))
                {
                    titleHash[compareTitle]++;
                }
                else
                {
                    titleHash.Add(compareTitle, 1);
                }

                item.Name = item.Name + $" #{titleHash[compareTitle]}";
            }
        }

        await DataContext.SaveChangesAsync(true, CancellationToken.None);
    }
    #endregion
}
