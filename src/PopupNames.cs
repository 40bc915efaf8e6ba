/*
 * Collects the name strings of popup pages in Popup. PopupParams holds the parameter key strings
 * that particular popups read. Keeping both as static fields lets callers and popups agree on the
 * same text for a page name or a key.
 */
namespace Dradavex.MyBoardGameCollection;

public static class Popup {
	public static readonly string Text = "TextPopupPage";
	public static readonly string Image = "ImagePopupPage";
	public static readonly string Comments = "CommentsPopupPage";
	public static readonly string SearchImages = "SelectImageDialogPage";
	public static readonly string Edit = "EntryPopupPage";
	public static readonly string Videos = "VideosPopupPage";
	public static readonly string Recommended = "RecommendedPopupPage";
	public static readonly string Filter = "FilterPopupPage";
	public static readonly string MultiSelect = "MultiSelectPopupPage";
	public static readonly string SingleSelect = "SingleSelectPopupPage";
	public static readonly string Confirm = "ConfirmPopupPage";
	public static readonly string MediaEdit = "MediaEditPopupPage";
	public static readonly string MediaList = "MediaListPopupPage";
	public static readonly string Consent = "ConsentPopupPage";
	public static readonly string Purchase = "PurchasePopupPage";
	public static readonly string BarcodeScan = "BarcodeScanPopupPage";
	public static readonly string SearchFilter = "SearchFilterPopupPage";
	public static readonly string Barcode = "BarcodePopupPage";
	public static readonly string Loan = "LoanPopupPage";
	public static readonly string Statistics = "StatisticsPopupPage";
}

/// <summary>
/// Each nested class holds the keys for the Popup entry of the same name. MediaEdit and MediaList
/// use the same strings "type" and "boardgame-id", so a value stored under one of these keys is
/// found under that key by either popup.
/// </summary>
public static class PopupParams {
	public class SearchFilter {
		public static readonly string Options = "options";
	}

	public class MediaEdit {
		public static readonly string ReturnKey = "return-key";
		public static readonly string Type = "type";
		public static readonly string BoardGameId = "boardgame-id";
		public static readonly string MediaId = "media-id";

		public static readonly string ReturnKeyDefault = "media";
	}

	public class MediaList {
		public static readonly string Type = "type";
		public static readonly string BoardGameId = "boardgame-id";
		public static readonly string Title = "title";
	}
}
