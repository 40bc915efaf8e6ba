using Microsoft.EntityFrameworkCore;
using Dradavex.MyBoardGameCollection.Maui.Migrations;
using Dradavex.MyBoardGameCollection.Models.Extended;
using Dradavex.MyBoardGameCollection.Models.HelperModels;
using Dradavex.MyBoardGameCollection.Models.System;
using Dradavex.MyBoardGameCollection.Models.User;

namespace Dradavex.MyBoardGameCollection.Data;

/// <summary>
/// The app's SQLite database. Opening it brings the schema up to date with the migrations, so the
/// first query already finds every table and the seeded system rows.
/// </summary>
public partial class DataContext : DbContext
{
    private readonly string _databasePath;

    public DbSet<Collection> Collections { get; set; }
    public DbSet<Language> Languages { get; set; }
    public DbSet<Tag> Tags { get; set; }
    public DbSet<Media> Media { get; set; }
    public DbSet<BoardGame> BoardGames { get; set; }
    public DbSet<BoardGameLink> BoardGameLinks { get; set; }
    public DbSet<Person> Persons { get; set; }
    public DbSet<Location> Locations { get; set; }
    public DbSet<PlaySession> PlaySessions { get; set; }
    public DbSet<PlaySessionPlayer> PlaySessionPlayers { get; set; }
    public DbSet<Complexity> Complexities { get; set; }
    public DbSet<LanguageDependency> LanguageDependencies { get; set; }
    public DbSet<Category> Categories { get; set; }
    public DbSet<Mechanic> Mechanics { get; set; }
    public DbSet<GameType> Types { get; set; }

    // Keyless results of the GetSqlBuilderFor… queries; they have no table of their own.
    public DbSet<BoardGameDetail> BoardGameDetail { get; set; }
    public DbSet<BoardGameBasic> BoardGameBasic { get; set; }
    public DbSet<BoardGameBasicWithCollectionColor> BoardGameBasicWithCollectionColor { get; set; }
    public DbSet<PlaySessionWithPlayers> PlaySessionWithPlayers { get; set; }

    public DataContext(string databasePath)
    {
        _databasePath = databasePath;

        // Databases created before the migration carried its id recorded initialcreate under
        // another timestamp; that row is renamed so the migration is not applied twice.
        var applied = Database.GetAppliedMigrations().FirstOrDefault(x => x.EndsWith("_initialcreate"));
        if (applied != null && applied != initialcreate.Id)
            Database.ExecuteSqlRaw("UPDATE \"__EFMigrationsHistory\" SET \"MigrationId\" = {0} WHERE \"MigrationId\" = {1}", initialcreate.Id, applied);

        Database.Migrate();
    }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        optionsBuilder.UseSqlite("Data Source=" + _databasePath);
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Category>().HasIndex(x => x.CloudId);
        modelBuilder.Entity<GameType>().HasIndex(x => x.CloudId);
        modelBuilder.Entity<Mechanic>().HasIndex(x => x.CloudId);
        modelBuilder.Entity<Complexity>().HasIndex(x => new { x.Min_x1000, x.Max_x1000 });
        modelBuilder.Entity<LanguageDependency>().HasIndex(x => x.DependencyLevel);
        modelBuilder.Entity<BoardGame>().HasIndex(x => x.CollectionId);
        modelBuilder.Entity<BoardGameLink>().HasIndex(x => x.BoardGameId);
        modelBuilder.Entity<BoardGameLink>().HasIndex(x => new { x.BoardGameId, x.LinkType });
        modelBuilder.Entity<BoardGameLink>().HasIndex(x => new { x.BoardGameId, x.LinkType, x.LinkId });
        modelBuilder.Entity<Media>().HasIndex(x => new { x.BoardGameId, x.Type });
        modelBuilder.Entity<PlaySession>().HasIndex(x => new { x.PlayedGameId, x.PlayedGameTitle });
        modelBuilder.Entity<PlaySessionPlayer>().HasIndex(x => x.PlaySessionId);
        modelBuilder.Entity<PlaySessionPlayer>().HasIndex(x => x.PlayerId);

        modelBuilder.Entity<BoardGameDetail>().HasNoKey().ToView(null);
        modelBuilder.Entity<BoardGameBasic>().HasNoKey().ToView(null);
        modelBuilder.Entity<BoardGameBasicWithCollectionColor>().HasNoKey().ToView(null);
        modelBuilder.Entity<PlaySessionWithPlayers>().HasNoKey().ToView(null);

        // The seeded system rows (categories, complexities, game types, language dependencies and
        // mechanics) are the ones the migration snapshot records, so model and snapshot agree.
        foreach (var entityType in new DataContextModelSnapshot().Model.GetEntityTypes())
        {
            var clrType = typeof(DataContext).Assembly.GetType(entityType.Name);
            var rows = entityType.GetSeedData().Select(row =>
            {
                var item = Activator.CreateInstance(clrType);
                foreach (var (name, value) in row)
                    clrType.GetProperty(name).SetValue(item, value);
                return item;
            }).ToArray();

            if (rows.Length > 0)
                modelBuilder.Entity(clrType).HasData(rows);
        }
    }
}
