/*
 * Gathers the name strings of the app's pages into static fields, so callers share one string per
 * page rather than repeating literals. Most record kinds have a list page and an edit page. Board
 * games have detail and edit pages, and settings and the two tools have one page each.
 */
namespace Dradavex.MyBoardGameCollection;

public static class Pages {
	public static readonly string BoardGame = "BoardGameDetailPage";
	public static readonly string BoardGameEdit = "BoardGameEditPage";

	public static readonly string CollectionList = "CollectionListPage";
	public static readonly string CollectionEdit = "CollectionEditPage";

	public static readonly string TagList = "TagListPage";
	public static readonly string TagEdit = "TagEditPage";

	public static readonly string PersonList = "PersonListPage";
	public static readonly string PersonEdit = "PersonEditPage";

	public static readonly string LocationList = "LocationListPage";
	public static readonly string LocationEdit = "LocationEditPage";

	public static readonly string PlaySessionList = "PlaySessionListPage";
	public static readonly string PlaySessionEdit = "PlaySessionEditPage";

	public static readonly string LanguageList = "LanguageListPage";
	public static readonly string LanguageEdit = "LanguageEditPage";

	public static readonly string Settings = "SettingsPage";

	public static readonly string ToolHealthTracker = "ToolHealthTrackerPage";
	public static readonly string ToolDice = "ToolDicePage";
}
