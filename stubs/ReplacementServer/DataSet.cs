// The replacement server's own small data set: a handful of games with their details, comments,
// gallery images, videos, recommendations, awards and posts, users with a collection and logged
// plays, known barcodes and highlighted games. Dates of plays and highlights are relative to today.
namespace ReplacementServer;

public record Link(string Type, int Id, string Value, bool Inbound = false);

/// <summary>A game type family (Id = the family's cloud id, as used by searches and ranks).</summary>
public record Family(int Id, string Name, string FriendlyName);

public record Comment(string Username, string Rating, string Text);

public record GalleryImage(int ImageId, string Caption);

public record Video(string Title, string Duration, string Language, string YouTubeId, string User);

public record Post(string Title, string Body, string Url);

public record Player(string Name, string Username, int StartPosition, string Color, int Score, bool Win);

public record Play(int Id, string User, int GameId, int DaysAgo, int Quantity, int Length, bool Incomplete, string Location, string Comments, Player[] Players);

/// <summary>A row of a user's collection: status codes (owned, prevowned, wishlist, …), comment, version text.</summary>
public record CollectionEntry(string User, int GameId, string[] Status, string Comment = null, string Version = null);

public record Highlight(int GameId, string Title, string Subtitle, string LanguageTwoLetterCode, string ActionType);

public class Game
{
    public int Id { get; init; }
    public string Type { get; init; } = "boardgame";
    public string Name { get; init; }
    public string[] AlternateNames { get; init; } = [];
    public int Year { get; init; }
    /// <summary>Paragraphs separated by "&amp;#10;", as the catalogue sends descriptions.</summary>
    public string Description { get; init; }
    public int MinPlayers { get; init; }
    public int MaxPlayers { get; init; }
    public int MinPlaytime { get; init; }
    public int MaxPlaytime { get; init; }
    public int MinAge { get; init; }
    /// <summary>Winning level of the language dependence poll, 1-5.</summary>
    public int LanguageDependence { get; init; } = 1;
    public double Average { get; init; }
    public int UsersRated { get; init; }
    public double Weight { get; init; }
    public int NumWeights { get; init; }
    /// <summary>Place on the hot list; 0 = not on it.</summary>
    public int Hot { get; init; }
    public Link[] Links { get; init; } = [];
    public Family[] Families { get; init; } = [];
    public Comment[] Comments { get; init; } = [];
    public GalleryImage[] Images { get; init; } = [];
    public Video[] Videos { get; init; } = [];
    public int[] Recommended { get; init; } = [];
    public string[] Awards { get; init; } = [];
    public Post[] Posts { get; init; } = [];

    public string Slug => string.Join("-", new string(Name.ToLowerInvariant().Select(c => char.IsLetterOrDigit(c) ? c : ' ').ToArray())
        .Split(' ', StringSplitOptions.RemoveEmptyEntries));
    public string Path => $"/{Type}/{Id}/{Slug}";
    public int PlayingTime => MaxPlaytime;
    public bool HasLink(int id) => Links.Any(l => l.Id == id && (l.Type == "boardgamecategory" || l.Type == "boardgamemechanic"));
    public bool Matches(string query) => string.IsNullOrWhiteSpace(query)
        || new[] { Name }.Concat(AlternateNames).Any(n => n.Contains(query.Trim(), StringComparison.OrdinalIgnoreCase));
}

public class DataSet
{
    private static readonly Family Strategy = new(5497, "strategygames", "Strategy Game Rank");
    private static readonly Family FamilyGames = new(5499, "familygames", "Family Game Rank");
    private static readonly Family Thematic = new(5496, "thematic", "Thematic Rank");

    private static Link Category(int id, string name) => new("boardgamecategory", id, name);
    private static Link Mechanic(int id, string name) => new("boardgamemechanic", id, name);
    private static Link Designer(int id, string name) => new("boardgamedesigner", id, name);
    private static Link Artist(int id, string name) => new("boardgameartist", id, name);
    private static Link Publisher(int id, string name) => new("boardgamepublisher", id, name);

    private const string LongOpinion = " We played it over several evenings with different groups, and it held up every time: quick to teach, never the same twice.";

    public List<Game> Games { get; } =
    [
        new Game
        {
            Id = 13, Name = "Catan", AlternateNames = ["Die Siedler von Catan", "Settlers of Catan"], Year = 1995,
            Description = "Players build settlements, cities and roads on an island of hexagonal tiles.&#10;&#10;Resources come from dice rolls and are traded between players.",
            MinPlayers = 3, MaxPlayers = 4, MinPlaytime = 60, MaxPlaytime = 120, MinAge = 10, LanguageDependence = 2,
            Average = 7.1, UsersRated = 120000, Weight = 2.31, NumWeights = 8000, Hot = 3,
            Links = [Category(1021, "Economic"), Category(1026, "Negotiation"), Mechanic(2072, "Dice Rolling"), Mechanic(2008, "Trading"),
                new("boardgamefamily", 3, "Catan"), new("boardgameexpansion", 926, "Catan: Seafarers"),
                Designer(11, "Klaus Teuber"), Artist(12, "Volkan Baga"), Publisher(37, "KOSMOS")],
            Families = [Strategy, FamilyGames],
            Comments =
            [
                new("alice", "8", "The trading is what makes it: every turn everyone is involved, and a bad roll can be saved by a clever deal." + LongOpinion),
                new("bob", "N/A", "Too much luck for me."),
                new("carol", "7", "A classic that still works as a gateway game, although the robber can make one player's evening rather long." + LongOpinion),
                new("dave", "6.5", "Longest road and largest army give two different ways to win, which keeps the end of the game open." + LongOpinion),
                new("erin", "9", "Good."),
            ],
            Images = [new(1001, "Box front"), new(1002, "Game in progress"), new(1003, "Cards and resources")],
            Videos = [new("How to play Catan", "PT12M3S", "English", "yt-catan-1", "alice"), new("Catan review", "PT1H2M3S", "German", "yt-catan-2", "bob")],
            Recommended = [9209, 822, 30549],
            Awards = ["Spiel des Jahres Winner 1995"],
            Posts = [new("Catan strategy for beginners", "Build towards ports early.", "https://www.reddit.com/r/boardgames/comments/catan1"),
                new("Is Catan still worth it?", "After all these years it still sees play in our group.", "https://www.reddit.com/r/boardgames/comments/catan2")],
        },
        new Game
        {
            Id = 926, Type = "boardgameexpansion", Name = "Catan: Seafarers", Year = 1997,
            Description = "Adds ships and islands to Catan.",
            MinPlayers = 3, MaxPlayers = 4, MinPlaytime = 60, MaxPlaytime = 90, MinAge = 10, LanguageDependence = 2,
            Average = 7.2, UsersRated = 20000, Weight = 2.4, NumWeights = 900,
            Links = [Category(1020, "Exploration"), Category(1008, "Nautical"), Mechanic(2072, "Dice Rolling"),
                new("boardgameexpansion", 13, "Catan", true), Designer(11, "Klaus Teuber"), Publisher(37, "KOSMOS")],
            Families = [],
            Images = [new(2001, "Box front")],
        },
        new Game
        {
            Id = 9209, Name = "Ticket to Ride", Year = 2004,
            Description = "Collect train cards and claim railway routes across North America.",
            MinPlayers = 2, MaxPlayers = 5, MinPlaytime = 30, MaxPlaytime = 60, MinAge = 8, LanguageDependence = 1,
            Average = 7.4, UsersRated = 90000, Weight = 1.83, NumWeights = 5000, Hot = 2,
            Links = [Category(1034, "Trains"), Mechanic(2004, "Set Collection"), Mechanic(2081, "Network and Route Building"),
                Designer(9, "Alan R. Moon"), Artist(10, "Julien Delval"), Publisher(4, "Days of Wonder")],
            Families = [FamilyGames],
            Comments = [new("alice", "8", "Simple rules and a tense race for the last routes; the long tickets are a gamble that pays off more often than you would think." + LongOpinion)],
            Images = [new(3001, "Box front"), new(3002, "Board")],
            Videos = [new("Ticket to Ride in 5 minutes", "PT5M", "English", "yt-ttr-1", "carol")],
            Recommended = [13, 822],
            Awards = ["Spiel des Jahres Winner 2004"],
        },
        new Game
        {
            Id = 822, Name = "Carcassonne", Year = 2000,
            Description = "Draw and place tiles to build a medieval landscape of cities, roads and fields.",
            MinPlayers = 2, MaxPlayers = 5, MinPlaytime = 30, MaxPlaytime = 45, MinAge = 7, LanguageDependence = 1,
            Average = 7.4, UsersRated = 110000, Weight = 1.9, NumWeights = 7000,
            Links = [Category(1035, "Medieval"), Category(1086, "Territory Building"), Mechanic(2002, "Tile Placement"),
                Designer(398, "Klaus-Jürgen Wrede"), Publisher(267, "Hans im Glück")],
            Families = [FamilyGames],
            Images = [new(4001, "Box front"), new(4002, "Tiles")],
            Recommended = [13, 9209],
        },
        new Game
        {
            Id = 174430, Name = "Gloomhaven", Year = 2017,
            Description = "A cooperative campaign of tactical combat in a changing fantasy world.",
            MinPlayers = 1, MaxPlayers = 4, MinPlaytime = 60, MaxPlaytime = 120, MinAge = 14, LanguageDependence = 4,
            Average = 8.6, UsersRated = 60000, Weight = 3.9, NumWeights = 2500, Hot = 1,
            Links = [Category(1022, "Adventure"), Category(1010, "Fantasy"), Mechanic(2023, "Cooperative Game"), Mechanic(2040, "Hand Management"),
                Designer(69802, "Isaac Childres"), Publisher(27425, "Cephalofair Games")],
            Families = [Strategy, Thematic],
            // More comments than the app's page of 50 holds.
            Comments = Enumerable.Range(1, 60).Select(i => new Comment($"player{i}", (i % 10 + 1).ToString(), $"Scenario {i} of our campaign came down to the last round." + LongOpinion)).ToArray(),
            Images = [new(5001, "Box front"), new(5002, "Monsters")],
            Videos = [new("Gloomhaven first scenario", "PT45M10S", "English", "yt-gh-1", "dave")],
            Recommended = [30549],
        },
        new Game
        {
            Id = 30549, Name = "Pandemic", Year = 2008,
            Description = "Work together to treat outbreaks and find cures for four diseases.",
            MinPlayers = 2, MaxPlayers = 4, MinPlaytime = 45, MaxPlaytime = 45, MinAge = 8, LanguageDependence = 2,
            Average = 7.6, UsersRated = 100000, Weight = 2.4, NumWeights = 6000, Hot = 4,
            Links = [Category(2145, "Medical"), Mechanic(2023, "Cooperative Game"), Mechanic(2040, "Hand Management"),
                Designer(378, "Matt Leacock"), Publisher(538, "Z-Man Games")],
            Families = [Strategy],
            Images = [new(6001, "Box front")],
            Recommended = [174430],
        },
        new Game
        {
            Id = 68448, Name = "7 Wonders", Year = 2010,
            Description = "Draft cards over three ages to develop an ancient city.",
            MinPlayers = 2, MaxPlayers = 7, MinPlaytime = 30, MaxPlaytime = 30, MinAge = 10, LanguageDependence = 1,
            Average = 7.7, UsersRated = 95000, Weight = 2.3, NumWeights = 5500,
            Links = [Category(1050, "Ancient"), Category(1002, "Card Game"), Mechanic(2041, "Card Drafting"), Mechanic(2004, "Set Collection"),
                Designer(9714, "Antoine Bauza"), Publisher(4384, "Repos Production")],
            Families = [Strategy, FamilyGames],
            Images = [new(7001, "Box front"), new(7002, "Cards")],
        },
    ];

    public List<CollectionEntry> Collection { get; } =
    [
        new("alice", 13, ["owned"], "Sleeved", "2nd edition"),
        new("alice", 926, ["owned"]),
        new("alice", 9209, ["owned", "wanttoplay"]),
        new("alice", 822, ["prevowned", "fortrade"], "Traded away"),
        new("alice", 174430, ["wishlist"]),
        new("alice", 68448, ["owned"]),
    ];

    public List<Play> Plays { get; } =
    [
        new(5001, "alice", 13, 2, 1, 90, false, "Home", "Close game",
            [new("Alice", "alice", 1, "red", 10, true), new("Bob", "", 2, "blue", 8, false)]),
        new(5002, "alice", 9209, 5, 2, 60, true, "Club", null,
            [new("Alice", "alice", 1, "green", 0, false), new("Carol", "", 2, "yellow", 0, false)]),
        new(5003, "alice", 30549, 20, 1, 45, false, null, null, []),
        new(5004, "bob", 9209, 1, 3, 50, false, "Home", null, [new("Bob", "bob", 1, "red", 120, true)]),
        new(5005, "bob", 174430, 3, 1, 120, false, null, null, []),
    ];

    public Dictionary<string, string> Barcodes { get; } = new() { ["0029877030712"] = "Catan", ["0824968717912"] = "Ticket to Ride" };

    public List<Highlight> Highlights { get; } =
    [
        new(174430, "Gloomhaven", "The campaign everyone talks about", "en", "GET"),
        new(13, "Catan", "Der Klassiker", "de", "POST"),
    ];

    public Game Find(int id) => Games.FirstOrDefault(g => g.Id == id);
}
