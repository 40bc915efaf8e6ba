/*
 * Keeps a newest-first list of past searches in app preferences as JSON under one key.
 * GetHistoryItems loads the list once into a static field, and Push edits that same list and
 * writes it back.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;

namespace Dradavex.MyBoardGameCollection;

public class SearchHistory {
	private const string key = "search-history";
	/// <summary>
	/// Holds at most 100 entries, or 20 on Windows.
	/// </summary>
	private static int MaxHistory = DeviceInfo.Platform != DevicePlatform.WinUI ? 100 : 20;

	private static List<HistoryItem> _historyItems = null;

	public static void Push(ViewModels.BoardGamesSearch.SearchOptions searchOption) {
		var historyItem = HistoryItem.ConvertFrom(searchOption);
		var historyItems = GetHistoryItems();
		historyItems.Insert(0, historyItem);
		while (historyItems.Count > MaxHistory)
			historyItems.RemoveAt(historyItems.Count - 1);

		// remove dups
		var search = historyItems[0].ToString();
		// Walks down from the end and stops before index 0, so the new entry survives and removals
		// don't shift unvisited indexes. Because trimming runs first, the list can end below the
		// limit.
		for (int i = historyItems.Count - 1; i > 0; i--)
			if (historyItems[i].ToString().Equals(search, StringComparison.OrdinalIgnoreCase))
				historyItems.RemoveAt(i);

		var historyJson = JsonConvert.SerializeObject(historyItems.ToArray(), new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
		Preferences.Set(key, historyJson);
	}

	public static bool HasHistoryItems() {
		return GetHistoryItems().Count > 0;
	}

	public static List<HistoryItem> GetHistoryItems() {
		if (_historyItems != null)
			return _historyItems;

		var value = Preferences.Get(key, "");
		if (string.IsNullOrWhiteSpace(value))
			return _historyItems = [];

		// Unreadable JSON yields an empty list instead of an error.
		try {
			_historyItems = new List<HistoryItem>(JsonConvert.DeserializeObject<HistoryItem[]>(value));
		} catch {
			_historyItems = [];
		}

		return _historyItems;
	}
}
