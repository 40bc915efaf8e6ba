/*
 * Builds the first schema of the app's SQLite store in a single Up pass. It creates fifteen tables
 * keyed by text ids, then inserts fixed reference rows into five of them, then adds thirteen
 * lookup indexes. Tables point at each other only through plain TEXT columns ending in Id, and no
 * foreign key is declared. So the order of the CreateTable calls does not matter, and the database
 * neither checks those ids nor removes anything when a row they name is deleted. Seeding comes
 * after every CreateTable so each target table exists. Indexes come last, so SQLite builds them
 * over the seeded rows at once.
 */
using Microsoft.EntityFrameworkCore.Migrations;
#nullable disable

namespace Dradavex.MyBoardGameCollection.Maui.Migrations
{
    public partial class initialcreate : Migration
    {
        /// <summary>
        /// The id recorded in __EFMigrationsHistory. DataContext renames an older initialcreate row
        /// to it before migrating.
        /// </summary>
        public const string Id = "20210201000000_initialcreate";

        /// <summary>
        /// Creates the 15 tables of the Designer's model with their indexes and the seeded system rows.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The widest table, one row per game. Every string column except Id is nullable, while
            // each int, long, bool and DateTime column is NOT NULL. A row therefore must hold a
            // concrete number or date in fields such as LoanedOn, PurchasedOn or PublishedYear
            // even when there is nothing to record. SQLite has no native boolean or date type, so
            // the bool columns are stored as INTEGER 0 or 1 and the DateTime columns as TEXT.
            // CloudId is TEXT here but int in Category, Mechanic and Type, so the two kinds are
            // not comparable.
            migrationBuilder.CreateTable(
                name: "_bg_BoardGame",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    AlternativeNamesAsString = table.Column<string>(type: "TEXT", nullable: true),
                    ArtistsAsString = table.Column<string>(type: "TEXT", nullable: true),
                    AveragePlayTimeInMinutesHigh = table.Column<int>(type: "INTEGER", nullable: false),
                    AveragePlayTimeInMinutesLow = table.Column<int>(type: "INTEGER", nullable: false),
                    AwardsAsString = table.Column<string>(type: "TEXT", nullable: true),
                    Barcode = table.Column<string>(type: "TEXT", nullable: true),
                    CloudId = table.Column<string>(type: "TEXT", nullable: true),
                    CollectionId = table.Column<string>(type: "TEXT", nullable: true),
                    ComplexityId = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    DesignersAsString = table.Column<string>(type: "TEXT", nullable: true),
                    Edition = table.Column<string>(type: "TEXT", nullable: true),
                    ImageUrl = table.Column<string>(type: "TEXT", nullable: true),
                    ImageUrlThumb = table.Column<string>(type: "TEXT", nullable: true),
                    IsDigital = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsFavorite = table.Column<bool>(type: "INTEGER", nullable: false),
                    LanguageDependency = table.Column<int>(type: "INTEGER", nullable: false),
                    LanguageId = table.Column<string>(type: "TEXT", nullable: true),
                    LoanedByPersonId = table.Column<string>(type: "TEXT", nullable: true),
                    LoanedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    MinimumAge = table.Column<int>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    NameToSortOn = table.Column<string>(type: "TEXT", nullable: true),
                    Notes = table.Column<string>(type: "TEXT", nullable: true),
                    NumberOfPlayersMaximum = table.Column<int>(type: "INTEGER", nullable: false),
                    NumberOfPlayersMinimum = table.Column<int>(type: "INTEGER", nullable: false),
                    ParentGameId = table.Column<string>(type: "TEXT", nullable: true),
                    PublishedYear = table.Column<int>(type: "INTEGER", nullable: false),
                    PublishersAsString = table.Column<string>(type: "TEXT", nullable: true),
                    PurchasedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    PurchasedPriceCurrency = table.Column<string>(type: "TEXT", nullable: true),
                    PurchasedPrice_x1000 = table.Column<long>(type: "INTEGER", nullable: false),
                    ScoreInPercent = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UserId = table.Column<string>(type: "TEXT", nullable: true),
                    Weight_x1000 = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // The text Id is the only key and has no default, so every insert must supply
                    // one, and a second row with the same Id fails. SQLite compares TEXT with its
                    // binary collation by default, so ids that differ only in letter case count as
                    // different keys. The double underscore in the constraint name comes from the
                    // PK_ prefix joined to a table name that itself starts with an underscore.
                    table.PrimaryKey("PK__bg_BoardGame", x => x.Id);
                });

            // Each row pairs a BoardGameId with a LinkId under an integer LinkType, plus its own
            // timestamps and UserId. The three indexes further down are built on these three
            // columns. None of them is unique and the key is the row's own Id, so the database
            // will store the same game, type and link triple twice if asked to.
            migrationBuilder.CreateTable(
                name: "_bg_BoardGameLink",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    BoardGameId = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    LinkId = table.Column<string>(type: "TEXT", nullable: true),
                    LinkType = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UserId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Keyed by a separate Id rather than by the BoardGameId, LinkType and LinkId
                    // triple. Each link row therefore needs an id of its own, and two rows may
                    // describe the same triple.
                    table.PrimaryKey("PK__bg_BoardGameLink", x => x.Id);
                });

            // A shared reference list: unlike the per-user tables it has no UserId, so its rows
            // are not tied to any user. It has an integer CloudId, indexed further down, and a
            // nullable Name. The 84 seeded rows supply every column explicitly.
            migrationBuilder.CreateTable(
                name: "_bg_Category",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    CloudId = table.Column<int>(type: "INTEGER", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedOn = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // The seed rows further down bring their own Id values, so this key takes them
                    // as given. A repeated Id among them would make the InsertData step fail, and
                    // with it the migration.
                    table.PrimaryKey("PK__bg_Category", x => x.Id);
                });

            // User-owned groups with a Name, a Description and a colour kept in ColorAsHex.
            // ColorAsHex is free TEXT, and the database enforces no format on it.
            // BoardGame.CollectionId is indexed further down, so finding the games that carry one
            // collection's id is an index seek rather than a scan.
            migrationBuilder.CreateTable(
                name: "_bg_Collection",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    ColorAsHex = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UserId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Keyed only by Id; Name has no unique constraint, so two collections may
                    // share a name.
                    table.PrimaryKey("PK__bg_Collection", x => x.Id);
                });

            // Bands on an integer scale with no UserId and no CloudId. Every row is the same for
            // every user and comes only from the seed further down. Both bounds are NOT NULL ints,
            // and no check keeps Min_x1000 at or below Max_x1000. That order holds only because
            // the seeded values are written that way.
            migrationBuilder.CreateTable(
                name: "_bg_Complexity",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Max_x1000 = table.Column<int>(type: "INTEGER", nullable: false),
                    Min_x1000 = table.Column<int>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedOn = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // The five seeded bands are the only rows the migration creates here. Any
                    // further row needs its own unique Id.
                    table.PrimaryKey("PK__bg_Complexity", x => x.Id);
                });

            // Unlike the other lookup-style tables it carries a UserId, and no seed rows are
            // inserted, so it starts empty. TwoLetterCode is unconstrained TEXT, so nothing limits
            // it to two letters or to upper or lower case.
            migrationBuilder.CreateTable(
                name: "_bg_Language",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    TwoLetterCode = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UserId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Keyed only by Id; TwoLetterCode and Name are not unique, so two rows may
                    // hold the same code.
                    table.PrimaryKey("PK__bg_Language", x => x.Id);
                });

            // Fixed levels that pair an integer DependencyLevel with a short Name and a longer
            // TextLong. It has no UserId and is shared by all users, and DependencyLevel is
            // indexed further down for lookups by level.
            migrationBuilder.CreateTable(
                name: "_bg_LanguageDependency",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DependencyLevel = table.Column<int>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    TextLong = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedOn = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Keyed by Id and not by DependencyLevel. The uniqueness of each level among
                    // the five seeded rows comes from the seed data alone, not from a constraint.
                    table.PrimaryKey("PK__bg_LanguageDependency", x => x.Id);
                });

            // Per-user places with Name and Notes. PlaySession stores both a LocationId and a
            // LocationName, so the session row holds its own copy of the name text. That copy
            // stays as written when the location row is renamed or deleted, because no constraint
            // or trigger links the two.
            migrationBuilder.CreateTable(
                name: "_bg_Location",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Notes = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UserId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Keyed by Id only; no index on Name, so searching locations by name scans the
                    // table.
                    table.PrimaryKey("PK__bg_Location", x => x.Id);
                });

            // Same shape as Category and Type: Id, an integer CloudId, Name and the two
            // timestamps, with no UserId. It receives the largest seed, 182 rows, inserted further
            // down.
            migrationBuilder.CreateTable(
                name: "_bg_Mechanic",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    CloudId = table.Column<int>(type: "INTEGER", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedOn = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Keyed by Id only; CloudId gets its own non-unique index later, so repeated
                    // CloudId values are accepted.
                    table.PrimaryKey("PK__bg_Mechanic", x => x.Id);
                });

            // Items attached to a game through BoardGameId, with an integer Type, an IsCustom
            // flag, a Name and two URL text columns. The composite index on BoardGameId then Type,
            // created further down, lets a query for one game's items of one type seek directly. A
            // query on BoardGameId alone can use the same index through its leftmost column.
            migrationBuilder.CreateTable(
                name: "_bg_Media",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    BoardGameId = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    IsCustom = table.Column<bool>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Type = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Url = table.Column<string>(type: "TEXT", nullable: true),
                    UrlThumb = table.Column<string>(type: "TEXT", nullable: true),
                    UserId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Keyed by Id only; nothing prevents two media rows with the same Url for the
                    // same game.
                    table.PrimaryKey("PK__bg_Media", x => x.Id);
                });

            // People with a Name, Notes and an optional MbgcUsername, all nullable text. No index
            // covers MbgcUsername or Name, so finding a person by either one reads the whole
            // table. No unique constraint stops two rows from holding the same username.
            migrationBuilder.CreateTable(
                name: "_bg_Person",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    MbgcUsername = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Notes = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UserId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Keyed by Id only; people rows carry a UserId like the other user-owned
                    // tables.
                    table.PrimaryKey("PK__bg_Person", x => x.Id);
                });

            // One row per recorded session. PlayedGameId and PlayedGameTitle sit side by side,
            // just as LocationId and LocationName do, so the session keeps its own text copies of
            // the game title and place. NumberOfPlays and TimePlayedInMinutes are NOT NULL ints
            // with no check constraint, so SQLite accepts zero or negative values. PlayedOn is NOT
            // NULL and stored as TEXT like every other date.
            migrationBuilder.CreateTable(
                name: "_bg_PlaySession",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    HasFinishedGame = table.Column<bool>(type: "INTEGER", nullable: false),
                    LocationId = table.Column<string>(type: "TEXT", nullable: true),
                    LocationName = table.Column<string>(type: "TEXT", nullable: true),
                    Notes = table.Column<string>(type: "TEXT", nullable: true),
                    NumberOfPlays = table.Column<int>(type: "INTEGER", nullable: false),
                    PlayedGameId = table.Column<string>(type: "TEXT", nullable: true),
                    PlayedGameTitle = table.Column<string>(type: "TEXT", nullable: true),
                    PlayedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    TimePlayedInMinutes = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UserId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Keyed by Id only; sessions are found by game through the composite index on
                    // PlayedGameId and PlayedGameTitle further down.
                    table.PrimaryKey("PK__bg_PlaySession", x => x.Id);
                });

            // One row per player in a session, found through PlaySessionId and PlayerId, each
            // indexed further down. Score is TEXT, not a number, so ordering by Score in SQL is
            // textual: "10" sorts before "9" because the character '1' precedes '9'. HasWon is a
            // NOT NULL bool stored as 0 or 1, and PlayerName keeps the player's name text in the
            // row itself.
            migrationBuilder.CreateTable(
                name: "_bg_PlaySessionPlayer",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    ColorName = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    HasWon = table.Column<bool>(type: "INTEGER", nullable: false),
                    Notes = table.Column<string>(type: "TEXT", nullable: true),
                    PlaySessionId = table.Column<string>(type: "TEXT", nullable: true),
                    PlayerId = table.Column<string>(type: "TEXT", nullable: true),
                    PlayerName = table.Column<string>(type: "TEXT", nullable: true),
                    Score = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UserId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Keyed by Id only; the same PlayerId may appear more than once in one
                    // session, as no unique index covers the pair.
                    table.PrimaryKey("PK__bg_PlaySessionPlayer", x => x.Id);
                });

            // User-owned labels with a Name, a Description and two colour columns,
            // BackgroundColorAsHex and TextColorAsHex, both free TEXT. The migration creates no
            // index on this table, so every lookup other than by Id scans it.
            migrationBuilder.CreateTable(
                name: "_bg_Tag",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    BackgroundColorAsHex = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    TextColorAsHex = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UserId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Keyed by Id only; tag names are not unique.
                    table.PrimaryKey("PK__bg_Tag", x => x.Id);
                });

            // Same columns as Category and Mechanic. Its eight seeded ids are upper-case words,
            // each matching its Name, rather than the mixed-case ids of the other seeds.
            migrationBuilder.CreateTable(
                name: "_bg_Type",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    CloudId = table.Column<int>(type: "INTEGER", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedOn = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Keyed by Id; the CloudId index comes last among the indexes below.
                    table.PrimaryKey("PK__bg_Type", x => x.Id);
                });

            // Inserts the 84 category rows in one batch, each giving all five columns, so nothing
            // relies on column defaults. The DateTime values carry DateTimeKind.Local, but the
            // TEXT form written to SQLite holds no time zone or kind, so that information is not
            // kept in the stored value. Names are unique within this seed but not across tables:
            // Deduction, Memory and Negotiation also appear in the Mechanic seed. That causes no
            // conflict because each table has its own key.
            migrationBuilder.InsertData(
                table: "_bg_Category",
                columns: new[] { "Id", "CloudId", "CreatedOn", "Name", "UpdatedOn" },
                values: new object[,]
                {
                    { "04cPRbWlz0GQAYOTkVFKig", 1093, new DateTime(2018, 11, 7, 9, 55, 10, 476, DateTimeKind.Local), "Novel-based", new DateTime(2019, 1, 5, 21, 0, 33, 162, DateTimeKind.Local) },
                    { "092PbUyh0GIbmM6Sur9g", 1042, new DateTime(2018, 11, 7, 9, 55, 10, 554, DateTimeKind.Local), "Expansion for Base-game", new DateTime(2018, 11, 7, 9, 55, 10, 554, DateTimeKind.Local) },
                    { "0fI7ZBFbLUat4gwrzsAUsA", 1002, new DateTime(2018, 11, 7, 9, 55, 10, 554, DateTimeKind.Local), "Card Game", new DateTime(2018, 11, 7, 9, 55, 10, 554, DateTimeKind.Local) },
                    { "0PYgNNaHLEeIdOVybLHMGw", 1059, new DateTime(2018, 11, 7, 9, 55, 10, 554, DateTimeKind.Local), "Maze", new DateTime(2018, 11, 7, 9, 55, 10, 554, DateTimeKind.Local) },
                    { "23uHLAlytUiDrTwWlt6gZw", 1013, new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local), "Farming", new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local) },
                    { "2TIGVkL1nk2VxBR7FqYLxA", 1119, new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local), "Game System", new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local) },
                    { "5rQ2n6X4KUKp0dF658he8A", 1090, new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local), "Pirates", new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local) },
                    { "6LU0TMJckyKd8hZwFtYQ", 1022, new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local), "Adventure", new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local) },
                    { "6mcFuoywhEygA4ENKco17A", 1065, new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local), "World War I", new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local) },
                    { "6r254UFr00eQoD69BNI81Q", 1040, new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local), "Murder/Mystery", new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local) },
                    { "7Jgfuf8NOk6IhDHInSQ", 1037, new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local), "Real-time", new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local) },
                    { "7TOR3qNO9U6GZ6WJY5rRAQ", 1050, new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local), "Ancient", new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local) },
                    { "80mAZA8B0OQF50JK03rAw", 1010, new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local), "Fantasy", new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local) },
                    { "9KDJTNRWtEuaAde8muCAUg", 1030, new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local), "Party Game", new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local) },
                    { "9kPDtggMe0uKLtB6Ay6zQ", 1025, new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local), "Word Game", new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local) },
                    { "9pITz8hOn0iGqdJMIZW6A", 2687, new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local), "Fan Expansion", new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local) },
                    { "9Ud397P4eUyuGudq530ig", 1038, new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local), "Sports", new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local) },
                    { "AB6L44ebEGxL9U84jkrg", 1084, new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local), "Environmental", new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local) },
                    { "AKLsOXJvcEiLIUwcGjBTXg", 1039, new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local), "Deduction", new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local) },
                    { "bNsi0xYiCUOb9Hr2lkbcA", 1016, new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local), "Science Fiction", new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local) },
                    { "BxzvacCpMECBhZNw9IqpQ", 1047, new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local), "Miniatures", new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local) },
                    { "C4fmFGyqZ0iGYcl3Yg5PtA", 2481, new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local), "Zombies", new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local) },
                    { "cMOWO6FSekiNkLx5SmgBbQ", 1035, new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local), "Medieval", new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local) },
                    { "dFuZgjrQGUWZWrzCRMJ0nQ", 1089, new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local), "Animals", new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local) },
                    { "Dg0YPBO7kkyQJ8yGJ2aNuw", 1020, new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local), "Exploration", new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local) },
                    { "eB34GgjykG327YjfFBGNi", 1081, new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local), "Spies/Secret Agents", new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local) },
                    { "eEfj5rAip0mZb9LUpPZzrg", 1048, new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local), "American Civil War", new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local) },
                    { "Eggtyn3qDkaLLGQoH2DNOQ", 1097, new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local), "Travel", new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local) },
                    { "exL0ynWmUWK0dywM1PyvA", 1049, new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local), "World War II", new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local) },
                    { "eYG588tB10qYwel2GrrA6A", 1054, new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local), "Music", new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local) },
                    { "FbX8MoJzQ0WSxjpN3nDQA", 1021, new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local), "Economic", new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local) },
                    { "FTtJ3M40EWnuZIAwrQ3A", 1088, new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local), "Industry / Manufacturing", new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local) },
                    { "fvqDfGY5lUG3VA3Xm9wmwQ", 1017, new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local), "Dice", new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local) },
                    { "gAnGXRjOTEyr5wlZayCINw", 1024, new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local), "Horror", new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local) },
                    { "GDRMX3ZFbEelWC5kybQLw", 1113, new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local), "Space Exploration", new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local) },
                    { "H3C1nQ6wd0aLD5R7UfXGMQ", 1116, new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local), "Comic Book / Strip", new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local) },
                    { "HHlGXeHlHk2jpF2FbId9A", 1001, new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local), "Political", new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local) },
                    { "ijfeQl1bkSaRTnQuGPdCQ", 1036, new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local), "Prehistoric", new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local) },
                    { "ipj11XGc4EiQ3Bu6RyS4Q", 1086, new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local), "Territory Building", new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local) },
                    { "itfKgzCZsk2BHlC5u0YWsA", 1041, new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local), "Children's Game", new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local) },
                    { "JR6Bro72gUO9v0aPtI7KQQ", 1045, new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local), "Memory", new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local) },
                    { "K0suW1VzmUiDu1nr253Mw", 1070, new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local), "Renaissance", new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local) },
                    { "KoHg3uQLSEuhAhhvFnyYPQ", 1104, new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local), "Math", new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local) },
                    { "KPDM7fsA2EOiTqGnohYm1w", 1082, new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local), "Mythology", new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local) },
                    { "LKyb8ABmqkx7AE4mNdUdw", 1023, new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local), "Bluffing", new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local) },
                    { "mMlvNeG9UC99p3314LKdg", 1101, new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local), "Video Game Theme", new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local) },
                    { "mslEDv0TTUW27fbSNWtMTw", 1033, new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local), "Mafia", new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local) },
                    { "mXeERGwcUiB5ukwLx4rLQ", 1029, new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local), "City Building", new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local) },
                    { "NjN66XQAk6NRiooL9BkBw", 1075, new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local), "American Revolutionary War", new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local) },
                    { "NzDpJWU7oEuu4TdXNN8izw", 1120, new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local), "Print & Play", new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local) },
                    { "oi75LxnasEaIPhnH61lr8g", 1098, new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local), "Number", new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local) },
                    { "Om1rr9WhS0a49fH0ahy5Dw", 1044, new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local), "Collectible Components", new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local) },
                    { "Oo1j09NkAEirMYR5bkaxmQ", 1046, new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local), "Fighting", new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local) },
                    { "p3Zt9QNEUyHo6yf1y8flQ", 1094, new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local), "Educational", new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local) },
                    { "P7mkUsdFUkadopSicCLiGg", 1064, new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local), "Movies / TV / Radio theme", new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local) },
                    { "PBRFoyadkuIgPvNKhFEg", 1079, new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local), "Humor", new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local) },
                    { "pcsYZGSfVUKgvxvIa96i1A", 1109, new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local), "Vietnam War", new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local) },
                    { "PdANwn30oECGkJ7OPKu3Q", 1019, new DateTime(2018, 11, 7, 9, 55, 10, 695, DateTimeKind.Local), "Wargame", new DateTime(2018, 11, 7, 9, 55, 10, 695, DateTimeKind.Local) },
                    { "PdPane4vS0GLjNpacvNMdg", 1027, new DateTime(2018, 11, 7, 9, 55, 10, 695, DateTimeKind.Local), "Trivia", new DateTime(2018, 11, 7, 9, 55, 10, 695, DateTimeKind.Local) },
                    { "qyGEx8qkT0yr85sraJUceg", 1072, new DateTime(2018, 11, 7, 9, 55, 10, 695, DateTimeKind.Local), "Electronic", new DateTime(2018, 11, 7, 9, 55, 10, 695, DateTimeKind.Local) },
                    { "r6oZavdTyEiH3UVnEUnCng", 1031, new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local), "Racing", new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local) },
                    { "rBLDx33e0ScUewGjRzR3Q", 1118, new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local), "Mature / Adult", new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local) },
                    { "REYyErTc00u7fRhFAbNzLw", 1026, new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local), "Negotiation", new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local) },
                    { "Rk95TxZEy0y9o3tOms2d9A", 2145, new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local), "Medical", new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local) },
                    { "rpwPuTCmt0ifELStFVK9qA", 1091, new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local), "Korean War", new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local) },
                    { "RYeb6PNKckGDrrkAruYQ", 1117, new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local), "Book", new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local) },
                    { "sE1fJGQrP0OD16M2bKI8sg", 1034, new DateTime(2018, 11, 7, 9, 55, 10, 726, DateTimeKind.Local), "Trains", new DateTime(2018, 11, 7, 9, 55, 10, 726, DateTimeKind.Local) },
                    { "skBISchec0q3NhYx49CECA", 1052, new DateTime(2018, 11, 7, 9, 55, 10, 726, DateTimeKind.Local), "Arabian", new DateTime(2018, 11, 7, 9, 55, 10, 726, DateTimeKind.Local) },
                    { "Sum6TV8B0e48q2Ywspsg", 1108, new DateTime(2018, 11, 7, 9, 55, 10, 726, DateTimeKind.Local), "American Indian Wars", new DateTime(2018, 11, 7, 9, 55, 10, 726, DateTimeKind.Local) },
                    { "sUvSEwfjvEW1Cw2jplhi0w", 2725, new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local), "Pike and Shot", new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local) },
                    { "TGTEYZgbEuMaWItFPxYCA", 1069, new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local), "Modern Warfare", new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local) },
                    { "u2mu1pcCHU2DD5J4eNzMuA", 2650, new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local), "Aviation / Flight", new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local) },
                    { "UYvQKGM0S0uRXhoCz04vTw", 1008, new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local), "Nautical", new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local) },
                    { "WnYkNppO2Umz11X2NYRwww", 1055, new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local), "American West", new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local) },
                    { "WvPyOSdIZ02lvf9HC8R3eg", 1115, new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local), "Religious", new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local) },
                    { "xkBo68sWckq7IcCyxaJa1Q", 1009, new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local), "Abstract Strategy", new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local) },
                    { "XMTorb3A202NZOOKLehCpA", 1015, new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local), "Civilization", new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local) },
                    { "xUHb8awtK0W8NPF97UlPQ", 1102, new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local), "Civil War", new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local) },
                    { "YCLf0IbSRkKTfDQpAOTtug", 1051, new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local), "Napoleonic", new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local) },
                    { "yjK9gAkSFkKnmiE2TzdqOA", 2710, new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local), "Post-Napoleonic", new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local) },
                    { "yPRiTA92HkeOZcrKO5p0g", 1032, new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local), "Action / Dexterity", new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local) },
                    { "yTBIcU5XgkSoQuJhxrzH6A", 1011, new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local), "Transportation", new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local) },
                    { "z603RUoWxkaqGskDMo29TA", 1028, new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local), "Puzzle", new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local) },
                    { "zV4Jzck3kaIm9rcYivLSQ", 2726, new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local), "Age of Reason", new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local) }
                });

            // The five bands meet end to end with no gap or overlap: Minimal 1–1500, Low
            // 1501–2400, Average 2401–3350, High 3351–4500, Very high 4501–9999. Taking both
            // bounds as inclusive, 2400 lies only in Low and 2401 only in Average, while 0 and
            // anything above 9999 lie in no band. The rows are listed by Id, not by range, so
            // ordering the bands must use Min_x1000.
            migrationBuilder.InsertData(
                table: "_bg_Complexity",
                columns: new[] { "Id", "CreatedOn", "Max_x1000", "Min_x1000", "Name", "UpdatedOn" },
                values: new object[,]
                {
                    { "OKR7VILLeU6UDFZcRm2kSw", new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local), 2400, 1501, "Low", new DateTime(2019, 1, 5, 21, 1, 2, 943, DateTimeKind.Local) },
                    { "oZillgjxgkCoopO02CELVw", new DateTime(2018, 11, 7, 9, 55, 10, 851, DateTimeKind.Local), 9999, 4501, "Very high", new DateTime(2018, 11, 7, 9, 55, 10, 851, DateTimeKind.Local) },
                    { "pU2uMf3ngEivrvqc8UdnNg", new DateTime(2018, 11, 7, 9, 55, 10, 867, DateTimeKind.Local), 1500, 1, "Minimal", new DateTime(2018, 11, 7, 9, 55, 10, 867, DateTimeKind.Local) },
                    { "UBWCRU4PZU6qZXPnzMDkjw", new DateTime(2018, 11, 7, 9, 55, 10, 867, DateTimeKind.Local), 4500, 3351, "High", new DateTime(2018, 11, 7, 9, 55, 10, 867, DateTimeKind.Local) },
                    { "VHFguRqwtUW7Xt8Mos2yg", new DateTime(2018, 11, 7, 9, 55, 10, 867, DateTimeKind.Local), 3350, 2401, "Average", new DateTime(2018, 11, 7, 9, 55, 10, 867, DateTimeKind.Local) }
                });

            // Five rows with DependencyLevel 1 through 5, each level exactly once, listed by Id
            // rather than by level. For levels 1 and 5, Name and TextLong hold the same text. For
            // levels 2, 3 and 4, TextLong repeats the Name and adds a clause after a dash, for
            // example "Moderate in-game text - needs crib sheet or paste ups" for level 3.
            migrationBuilder.InsertData(
                table: "_bg_LanguageDependency",
                columns: new[] { "Id", "CreatedOn", "DependencyLevel", "Name", "TextLong", "UpdatedOn" },
                values: new object[,]
                {
                    { "8BtBDZ6Lc0WHoHEdKMozg", new DateTime(2018, 11, 7, 9, 55, 10, 929, DateTimeKind.Local), 1, "No necessary in-game text", "No necessary in-game text", new DateTime(2019, 1, 5, 21, 1, 40, 287, DateTimeKind.Local) },
                    { "8qT7VyqyZU6D6Dh0JxKjaQ", new DateTime(2018, 11, 7, 9, 55, 11, 7, DateTimeKind.Local), 5, "Unplayable in another language", "Unplayable in another language", new DateTime(2018, 11, 7, 9, 55, 11, 7, DateTimeKind.Local) },
                    { "hwFWtKgD0WKDZRfNzObMQ", new DateTime(2018, 11, 7, 9, 55, 11, 7, DateTimeKind.Local), 2, "Some necessary text", "Some necessary text - easily memorized or small crib sheet", new DateTime(2018, 11, 7, 9, 55, 11, 7, DateTimeKind.Local) },
                    { "weJHUiwvEaPYNIYQGrPtg", new DateTime(2018, 11, 7, 9, 55, 11, 23, DateTimeKind.Local), 4, "Extensive use of text", "Extensive use of text - massive conversion needed to be playable", new DateTime(2018, 11, 7, 9, 55, 11, 23, DateTimeKind.Local) },
                    { "zVgdDD4a7k6Pr640jg3r2Q", new DateTime(2018, 11, 7, 9, 55, 11, 23, DateTimeKind.Local), 3, "Moderate in-game text", "Moderate in-game text - needs crib sheet or paste ups", new DateTime(2018, 11, 7, 9, 55, 11, 23, DateTimeKind.Local) }
                });

            // Inserts 182 mechanic rows in one batch, every row giving Id, CloudId, Name and both
            // timestamps. Name is not unique across tables: "Real-Time" here and "Real-time" in
            // Category differ only in case. Deduction, Memory and Negotiation appear in both
            // seeds. Each Id is matched exactly under binary TEXT comparison, so any change to an
            // id's letter case makes it a different key.
            migrationBuilder.InsertData(
                table: "_bg_Mechanic",
                columns: new[] { "Id", "CloudId", "CreatedOn", "Name", "UpdatedOn" },
                values: new object[,]
                {
                    { "1YGp8rmU8UWGXzcUstOSA", 2020, new DateTime(2019, 1, 5, 21, 1, 59, 443, DateTimeKind.Local), "Simultaneous Action Selection", new DateTime(2018, 11, 7, 9, 55, 11, 23, DateTimeKind.Local) },
                    { "2e7iLHfUGRyZiH8yvQpg", 2661, new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local), "Push Your Luck", new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local) },
                    { "3ejwGhTs7UKwuioSg8HflA", 2073, new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local), "Acting", new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local) },
                    { "3JsQrW5hOEuxdfat0tedxw", 2010, new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local), "Crayon Rail System", new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local) },
                    { "3ZnRRj8n4Ea2gCNL284Xog", 2002, new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local), "Tile Placement", new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local) },
                    { "4movnofOJEynkYs2wYjqyw", 2081, new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local), "Network and Route Building", new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local) },
                    { "4qQFGbm2UuENUwdEKcWcw", 2027, new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local), "Storytelling", new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local) },
                    { "b0Ll9c6TNK9O3Lo9TVQw", 2931, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Auction: Fixed Placement", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b0RsDQvo0RmmnmQOS81uGQ", 2916, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Alliances", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b19IAhq8SkqHKxqguniQ", 2865, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Player Judge", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b1ekRHvW8TbqBNL6lgN1NOg", 2988, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Stacking and Balancing", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b1GmMouPTQQWN1SpzKHrsMw", 2915, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Negotiation", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b1UqdYUwpSGl6F6e1A8nw", 2964, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Pieces as Map", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b2EYOQ68KSKCl9eHmxfomzw", 2844, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Order Counters", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b2YaqemjYQGG9atFQWG6jwA", 2823, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Score-and-Reset Game", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b3qaB6R8SoiCaiEtG4CUtA", 2839, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Action Retrieval", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b3sJSXXOTwKllkZS1pclNg", 3007, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Matching", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b3t6vkGQtRjux6uy0geJeg", 2838, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Action Drafting", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b45gKO7VSSZrMB0vQIZU1A", 2864, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Force Commitment", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b4CaEJmQSQ2J9eITfX2fg", 2892, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Roles with Asymmetric Information", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b4g6lHCWRwOeK6MNtYVSTg", 2831, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Real-Time", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b4LlN7NACQgKOqNDrPt9lQ", 2990, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Cube Tower", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b5ozrCQyTSkSgd8jp2C9pcA", 2949, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Measurement Movement", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b60ka97zrSmGHTgVrQa4Rw", 2886, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "King of the Hill", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b6P6B5WKROaB4AdhGxgvw", 2906, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "I Cut, You Choose", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b6YCTI98MQSeNOrA9O2ozXg", 2955, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Mancala", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b7NtTfYsITEmWR922SblQsw", 2871, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Kill Steal", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "b9wYX4wSkSoecBBryi4w57Q", 2922, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Constrained Bidding", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bA9OseczdS8mwu3e1ixurYg", 2882, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Elapsed Real Time Ending", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bANKVEOokSHWOAoNd8bMkQ", 2901, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Delayed Purchase", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "baV6uEmdeQMyJoA6rOxALmA", 2939, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Track Movement", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bbjnzAYjAReSvwRG8qICEg", 2910, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Investment", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bBJrjwDX6QoJU9LgjY16Bw", 2944, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Three Dimensional Movement", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bbmilUObTTVmbvegz267puA", 2919, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Auction: Turn Order Until Pass", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bbmnUXuy2Riek4fqmTGBGwg", 2952, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Impulse Movement", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bbTo9d6JwRkexjwtMFZhiBw", 2924, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Auction: Dutch", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bBu2g0f7USmCvHb2gUyeFsQ", 2984, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Drafting", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bbyOM43ESpuuyst5D2ymGA", 2866, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Targeted Clues", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bCh8ERR5bTlCUvaNW7fYkMQ", 2918, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Auction: English", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bD4sajSxhSse2GDQfMuNMQ", 2958, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Moving Multiple Units", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bdfNkwkD7Q7eYVdQznSdjow", 2928, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Closed Economy Auction", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bdlzSJ9c3QKGHX4tSfPWUYA", 2841, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Command Cards", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bDvkxkKWnRSuq82dj5iG3cA", 2833, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Turn Order: Role Order", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bDwrCFNKzQfW11WUwviqb5A", 2828, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Turn Order: Progressive", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bdzPhKNZHQC2hWWPN4tv5zg", 3001, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Layering", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "beK9O6xxWR6OY3oU5CAx3Ow", 2948, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Resource to Move", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bemGAVLh5TiGPopalAC37yQ", 2857, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Card Play Conflict Resolution", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "beMv5lcI4R4mDZPr197JUEg", 2978, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Grid Coverage", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bEQ0BkmKgSy2cwOow2c1Ag", 2909, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Random Production", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bf0JhjPbR8qg7zX1l26Ig", 2836, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Lose a Turn", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bFdLeNe4Sa6l6q9URlgYQ", 2930, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Auction: Dexterity", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bfDx4zlvRR3umTjeYkS4N6Q", 2819, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Solo / Solitaire Game", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bFfxDW0BVTtyhHbx6zQ0MyA", 2854, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Critical Hits and Failures", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bFIRgfejTpyaknGICRNwmg", 2843, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Follow", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bfNOcvlZNTniYpY1km09A", 2834, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Action Timer", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bfrkbfdjFR8GaF0TMpciYg", 3000, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Hot Potato", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bfsNghNbpRiCFwWAB5HB0CQ", 2927, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Multiple-Lot Auction", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bg7dLh1X9RgyWHx5iGCAqCQ", 2855, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Ratio / Combat Results Table", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bG7LExlwQ0qqZcCed1Nm0w", 2987, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Hidden Victory Points", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bGlMhF1UaTR2MxYka9y1mQw", 2903, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Automatic Resource Growth", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bhaL4r56SQSCT0crEVOrF9g", 2820, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Semi-Cooperative Game", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bhbAu0Mr7TUOw61gCE84A", 2897, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Variable Set-up", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bHIR3O7g0TZG9TKXPmc9pg", 2861, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Static Capture", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bHQ0njF5RS3u9aMfLFQ6fBw", 2835, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Passed Action Token", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bhVHGgWqQJ6pjDcqRiiFMQ", 2980, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Ladder Climbing", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bi9PGAB6hRO2DDGzCZCu0Q", 2821, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Single Loser Game", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "biDDkRFa5RsqDrwS9oCM1Xg", 2920, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Auction: Sealed Bid", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bIdIZU0ESgmWMKCVeFquFA", 2957, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Bias", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bIkbhzPPmSsCFZ2fXNJUw7A", 2863, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Minimap Resolution", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bJ6h9suiStCoMvqUJsybg", 2946, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Pattern Movement", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bJCyj9le3R9DmjAIhzOUw", 2876, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Race", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bJOtX9FqgTwSbUherKVMMxg", 2829, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Turn Order: Claim Action", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bK3RDVOxREqzWgCwvh6eEg", 3002, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Deduction", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bk4e2DPfTSYeKA7hvG4nfg", 2974, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Zone of Control", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bKdY52Pa5T5OJiZzvpETYdg", 2887, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Catch the Leader", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bkP0CymaLRYWaqI5lKDFzPA", 2947, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Movement Points", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bKrWo1GqTRzqk5ACq02Gk6A", 2860, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Flicking", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bKVCPWt9UQ46scOSUeT8blQ", 2963, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Movement Template", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bKX8TfdXQ3OdZZJxcB3ulQ", 3006, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Predictive Bid", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bldomXUX1SNyvBAvkDSLMog", 2874, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Victory Points as a Resource", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "blQ5NeSxGQzuFATwKabVx4w", 2837, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Interrupts", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bLuK1J9NnRr6mNIxHf8hO5g", 3003, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Induction", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "blWUMSuUKQ1aVnIKavUjDQ", 2847, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Advantage Token", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bm1r17TsFQ2eCVaR1wTj80g", 2814, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Traitor Game", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bM5Ez83KgSGiT3MWeD8y7A", 2913, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Bribery", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bMCvPgmoQt2Ky7y9OW5w", 2923, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Auction: Once Around", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bMjFkiJXrQ5mvu8WVPWOwag", 2889, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Highest-Lowest Scoring", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bMxi7VIHQQOgHP9glFBfA", 2961, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Map Deformation", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bn6bpazzISo7UN7wHZQ", 2883, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Connections", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bn6rWE9SICiGmzP5lVjGw", 2960, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Map Reduction", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bn95Rp8dhTsqLJ2CtAlgHg", 2932, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Auction: Dutch Priority", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bnCxdx7rTTqf98RFPiLx1g", 2954, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Relative Movement", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bNk1UoShTb2pFgLyPdpLw", 2975, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Line of Sight", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bNmJUbyISLGLfxIscjvJw", 2830, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Turn Order: Pass Order", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "boBSh2KO8SxmiHwazNBWHA", 2965, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Multiple Maps", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bokr6QkwVSbSivmaBK7Jg", 2813, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Rondel", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bQf3FzxXrQ9asET7fK6GMhA", 2914, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Increase Value of Unchosen Resources", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bqIM8P1THerqKCvJMRAhw", 2953, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Programmed Movement", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bQJKL8okST6OJ70RWpW4Og", 2999, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Bingo", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bR1uRx5WzSNabhR8dcBpXgA", 2870, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Re-rolling and Locking", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "br84MLjIVQ97fBgAPVlqSw", 2885, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Finale Ending", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bRnR0RfkQFSawLrXwZZyWg", 2853, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Stat Check Resolution", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bS2YkHDnMQJ3zkqhBySrA", 2840, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Action/Event", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bs4g7zTBSTe2pb1JQzM5mA", 2851, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Narrative Choice / Paragraph", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bSc2SvyQgmu34buCTyDnw", 2967, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Hidden Movement", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bSewHdtrS2O9A7nVn2m4ig", 2888, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Tug of War", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bSeWSlgBQTYeAJtr0Tfv0A", 2985, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Turn Order: Random", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bSHPD871RyqMv3Y66qi0w", 2911, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Ownership", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bSjQ0x252QcWZtUsisDow", 2824, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Legacy Game", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bSzUpvtHSxKtgkBh6GW9bg", 2893, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Communication Limits", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bTCKwv7OXSeWJ1qdyGznQ", 2900, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Market", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bTEhJsslTQYuNqWPeaKdUg", 2884, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Sudden Death Ending", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "btWh2dodxQmmbMUs5kv1ssg", 2991, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Speed Matching", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bU4oAb1ohS7iQrV68qy5MiA", 2822, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Scenario / Mission / Campaign Game", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bU4qz2BTTS6fiuDfz11qw", 2950, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Different Dice Movement", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bU7sVLYW1SqqrWVzB9vqqvg", 2846, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Once-Per-Game Abilities", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "buGL1TUsdQ6aPfgVUpRIT6A", 2926, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Selection Order Bid", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bv94K7aqpSMW8TPAEGBXRA", 2940, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Square Grid", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bVCZDFOhdQW2qRePwkys5JA", 2962, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Move Through Deck", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bvIetANFaQ9ixEcdmSQVucg", 2959, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Map Addition", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bviVhrK0SD2HinhWtB86UQ", 3004, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Deck Construction", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bvJfUg4N7SAyo9cfgUpkRA", 2912, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Contracts", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bVlWkGYsmR2OmJbwOEvNaQg", 2856, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Die Icon Resolution", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bWJflPGZZRYmoY3kyBK4gA", 2981, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Melding and Splaying", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bWzAuJLu4QWKYAuiBSL6Tug", 2827, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Turn Order: Auction", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bxDIisXo0Tf2FY2SIdinDQ", 2956, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Chaining", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bXii10t6QKOc2Z94srAWQ", 2850, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Events", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bYC524XpS6qcQ6tanK3WMQ", 2904, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Loans", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "byIqp06JPT3y7pvkoPyWPSw", 2849, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Tech Trees / Tech Tracks", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "byl3EATG2SqCYjM4xGfXHA", 2858, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Prisoner's Dilemma", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bYrBWrTxyQPOdZURSFQouQ", 2875, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "End Game Bonuses", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bZbjtIzOPQz2THXdcr2wJ0g", 2935, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Worker Placement with Dice Workers", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bZFQYRUA3TO6d85QnbYlS6w", 2933, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Worker Placement, Different Worker Types", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bzHvSugfETVeYeK5ref4nw", 2902, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Income", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bzm4jMd0xTtyTamTSJXSUCQ", 2826, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Turn Order: Stat-Based", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bzrWSGnjYTTekn8dFRMzmHQ", 3005, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Slide/Push", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bzscX8nZ6SAqsnDbfxOJSdg", 2891, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Hidden Roles", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "bzyGACAER42B03cyDvw", 2989, new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local), "Physical Removal", new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "CSFgrrNnQE2lDdsyZPjKA", 2041, new DateTime(2018, 11, 7, 9, 55, 11, 117, DateTimeKind.Local), "Card Drafting", new DateTime(2018, 11, 7, 9, 55, 11, 117, DateTimeKind.Local) },
                    { "Dafs8ysBIE0p5Vmlrn8Bw", 2082, new DateTime(2018, 11, 7, 9, 55, 11, 117, DateTimeKind.Local), "Worker Placement", new DateTime(2018, 11, 7, 9, 55, 11, 117, DateTimeKind.Local) },
                    { "eMVzQMnV6E2L1IM4VkLg1w", 2014, new DateTime(2018, 11, 7, 9, 55, 11, 117, DateTimeKind.Local), "Betting and Bluffing", new DateTime(2018, 11, 7, 9, 55, 11, 117, DateTimeKind.Local) },
                    { "frVDisMf0eMbozB2YlEg", 2028, new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local), "Role Playing", new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local) },
                    { "fvpwUdNk0OjrWOuSbojqg", 2048, new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local), "Pattern Building", new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local) },
                    { "g1bPglsGaE7ppGT2dFaFji", 2016, new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local), "Secret Unit Deployment", new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local) },
                    { "GrLbM4h4t0iAiCCY05cevA", 2009, new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local), "Trick-taking", new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local) },
                    { "hcpXOKiOk6rHGKxo8waQ", 2046, new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local), "Area Movement", new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local) },
                    { "HdICHOq2gkSOiIK1HCTIA", 2001, new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local), "Action Points", new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local) },
                    { "hPTA2RcvIkO1wl16ElDSRg", 2676, new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local), "Grid Movement", new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local) },
                    { "hz0bBdiEU2Ih8iwpWZ9A", 2685, new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local), "Player Elimination", new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local) },
                    { "JIkjHzX03M6NQcmsPg", 2026, new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local), "Hexagon Grid", new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local) },
                    { "jitE5gfbGE6B0IoPKCeQ9A", 2015, new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local), "Variable Player Powers", new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local) },
                    { "Jrmk4lhAU6WEU4fr3qqg", 2060, new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local), "Pattern Recognition", new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local) },
                    { "KixfebSmUaJep9i9umzg", 2070, new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local), "Simulation", new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local) },
                    { "ldK6C3C05ESxAedtASUkpg", 2664, new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local), "Deck, Bag, and Pool Building", new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local) },
                    { "LGXgZFWYUaPQm5FT0JViw", 2021, new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local), "Area-Impulse", new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local) },
                    { "m9kXlLmnYUCAFSpqbzNQ", 2017, new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local), "Voting", new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local) },
                    { "MgBPVZj5dECHfqzcMFCtlA", 2038, new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local), "Singing", new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local) },
                    { "MOeif8Ihaky6JDtnk5EtTA", 2079, new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local), "Variable Phase Order", new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local) },
                    { "MXud6C54akiSh5XJ5ed8A", 2035, new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local), "Roll / Spin and Move", new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local) },
                    { "nYIk3Fi6PkC40G0nZMYvQ", 2043, new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local), "Enclosure", new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local) },
                    { "OdHwJVx5qUmHZQRXxicN2w", 2040, new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local), "Hand Management", new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local) },
                    { "P8F4Mf9n80S2e3GP9273VQ", 2004, new DateTime(2018, 11, 7, 9, 55, 11, 195, DateTimeKind.Local), "Set Collection", new DateTime(2018, 11, 7, 9, 55, 11, 195, DateTimeKind.Local) },
                    { "pLBEQqRkXUW6LBqwbTTpUQ", 2012, new DateTime(2018, 11, 7, 9, 55, 11, 195, DateTimeKind.Local), "Auction/Bidding", new DateTime(2018, 11, 7, 9, 55, 11, 195, DateTimeKind.Local) },
                    { "pY12pkYlEiW6qONTOKptw", 2023, new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local), "Cooperative Game", new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local) },
                    { "Rd3Hda4IoUCtDZzmyRU8dg", 2007, new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local), "Pick-up and Deliver", new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local) },
                    { "rpkDTJEZUun2pol4iLZbA", 2057, new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local), "Chit-Pull System", new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local) },
                    { "rRYdSiPcDkmE1BwMoWiGEA", 2039, new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local), "Line Drawing", new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local) },
                    { "rsXC1rHKV0KM9ZRZdVICwg", 2072, new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local), "Dice Rolling", new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local) },
                    { "S4E5J6MlWUSq8Vh1CaJcg", 2008, new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local), "Trading", new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local) },
                    { "srjNWUiwckOCkAWdS6B9A", 2080, new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local), "Area Majority / Influence", new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local) },
                    { "sWbM01KNDky1ToTNIC1XwA", 2013, new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local), "Commodity Speculation", new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local) },
                    { "sZYjGMDc405fUHn4XjfBA", 2003, new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local), "Rock-Paper-Scissors", new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local) },
                    { "ta96NaFlKEqI7iIDzRgQ1g", 2078, new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local), "Point to Point Movement", new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local) },
                    { "TF41WMb2lUiGBzH6wgjkg", 2663, new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local), "Time Track", new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local) },
                    { "TQrI6LyUo0KvmxHcXwBrA", 2055, new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local), "Paper-and-Pencil", new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local) },
                    { "uXGhXxFTfU6gHP7CDJ3BA", 2689, new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local), "Action Queue", new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local) },
                    { "vftsEwc9BkWOo41UWY4rQ", 2005, new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local), "Stock Holding", new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local) },
                    { "wliYd1uZE6PHs4hydYRQ", 2686, new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local), "Take That", new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local) },
                    { "wpK4lbycUcI7s4fR51CQ", 2047, new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local), "Memory", new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local) },
                    { "WwFXF722kKfvBokVWls1g", 2011, new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local), "Modular Board", new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local) },
                    { "Ylgw590l0mWpuZNtWGEug", 2019, new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local), "Team-Based Game", new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local) },
                    { "ZDMEy2S0EC1eBe9RiLLQ", 2018, new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local), "Campaign / Battle Card Driven", new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local) }
                });

            // Eight rows, from ABSTRACT to WARGAMES, keyed by upper-case words. Unlike the other
            // seeds, every row here carries one identical CreatedOn and UpdatedOn value. This is
            // the last InsertData, so all five seeded tables hold their rows before any index is
            // built.
            migrationBuilder.InsertData(
                table: "_bg_Type",
                columns: new[] { "Id", "CloudId", "CreatedOn", "Name", "UpdatedOn" },
                values: new object[,]
                {
                    { "ABSTRACT", 4666, new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local), "Abstract games", new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local) },
                    { "CHILDRENS", 4665, new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local), "Children's games", new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local) },
                    { "CUSTOMIZABLE", 4667, new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local), "Customizable games", new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local) },
                    { "FAMILY", 5499, new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local), "Family games", new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local) },
                    { "PARTY", 5498, new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local), "Party games", new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local) },
                    { "STRATEGY", 5497, new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local), "Strategy games", new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local) },
                    { "THEMATIC", 5496, new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local), "Thematic games", new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local) },
                    { "WARGAMES", 4664, new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local), "Wargames", new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local) }
                });

            // Like every index in this migration it is non-unique. It lets filtering games by
            // CollectionId seek instead of scanning. Rows whose CollectionId is null are still
            // entered in the index, so a query for IS NULL can use it too.
            migrationBuilder.CreateIndex(
                name: "IX__bg_BoardGame_CollectionId",
                table: "_bg_BoardGame",
                column: "CollectionId");

            // Serves lookups of all link rows for one game. The next two indexes also start with
            // BoardGameId, so SQLite could seek on it through their leftmost column as well. Each
            // of the three indexes is updated on every insert, update and delete of a link row.
            migrationBuilder.CreateIndex(
                name: "IX__bg_BoardGameLink_BoardGameId",
                table: "_bg_BoardGameLink",
                column: "BoardGameId");

            // Covers a game plus one LinkType. A query with BoardGameId = ? AND LinkType = ? seeks
            // on both columns. A query that gives LinkType without BoardGameId cannot use this
            // index, because LinkType is its second column.
            migrationBuilder.CreateIndex(
                name: "IX__bg_BoardGameLink_BoardGameId_LinkType",
                table: "_bg_BoardGameLink",
                columns: new[] { "BoardGameId", "LinkType" });

            // Covers the full triple, so a query with BoardGameId, LinkType and LinkId all fixed
            // reaches the matching rows in one seek. If a query fixes BoardGameId and LinkId but
            // not LinkType, SQLite can seek only on BoardGameId and must filter LinkId among those
            // rows, since LinkType sits between them. Being non-unique, it does not stop duplicate
            // triples.
            migrationBuilder.CreateIndex(
                name: "IX__bg_BoardGameLink_BoardGameId_LinkType_LinkId",
                table: "_bg_BoardGameLink",
                columns: new[] { "BoardGameId", "LinkType", "LinkId" });

            // Non-unique, so two categories with the same CloudId are both accepted. Lookups by
            // CloudId seek through this index instead of reading all 84 seeded rows.
            migrationBuilder.CreateIndex(
                name: "IX__bg_Category_CloudId",
                table: "_bg_Category",
                column: "CloudId");

            // For a test such as Min_x1000 <= v AND Max_x1000 >= v, SQLite can range-seek only on
            // Min_x1000 and then checks Max_x1000 on each candidate. With v = 3000, the candidates
            // are Minimal, Low and Average, and only Average passes the Max_x1000 check with 3350.
            migrationBuilder.CreateIndex(
                name: "IX__bg_Complexity_Min_x1000_Max_x1000",
                table: "_bg_Complexity",
                columns: new[] { "Min_x1000", "Max_x1000" });

            // Lets a lookup by DependencyLevel seek. Because it is not unique, a sixth row reusing
            // a level from 1 to 5 would be accepted.
            migrationBuilder.CreateIndex(
                name: "IX__bg_LanguageDependency_DependencyLevel",
                table: "_bg_LanguageDependency",
                column: "DependencyLevel");

            // Mechanic CloudId index, non-unique like the Category and Type ones. It spans all 182
            // seeded rows as soon as it is built.
            migrationBuilder.CreateIndex(
                name: "IX__bg_Mechanic_CloudId",
                table: "_bg_Mechanic",
                column: "CloudId");

            // Lookups by BoardGameId alone, or by BoardGameId and Type, can seek here. A lookup by
            // Type alone cannot, since Type is the second column.
            migrationBuilder.CreateIndex(
                name: "IX__bg_Media_BoardGameId_Type",
                table: "_bg_Media",
                columns: new[] { "BoardGameId", "Type" });

            // Finding sessions by PlayedGameId seeks through the leftmost column, and adding
            // PlayedGameTitle narrows the seek further. A search by PlayedGameTitle alone cannot
            // use this index and scans the table.
            migrationBuilder.CreateIndex(
                name: "IX__bg_PlaySession_PlayedGameId_PlayedGameTitle",
                table: "_bg_PlaySession",
                columns: new[] { "PlayedGameId", "PlayedGameTitle" });

            // Lets finding every session-player row for one PlayerId seek rather than scan.
            migrationBuilder.CreateIndex(
                name: "IX__bg_PlaySessionPlayer_PlayerId",
                table: "_bg_PlaySessionPlayer",
                column: "PlayerId");

            // Serves loading the players of one session by PlaySessionId.
            migrationBuilder.CreateIndex(
                name: "IX__bg_PlaySessionPlayer_PlaySessionId",
                table: "_bg_PlaySessionPlayer",
                column: "PlaySessionId");

            // The last step of Up. If any earlier step throws, EF Core does not record the
            // migration as applied.
            migrationBuilder.CreateIndex(
                name: "IX__bg_Type_CloudId",
                table: "_bg_Type",
                column: "CloudId");
        }
    }
}
