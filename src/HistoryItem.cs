/*
 * Records one board game search as a snapshot that can be stored and shown as a one-line summary.
 * ConvertFrom copies a SearchOptions into new HistoryItem, Playtime and CloudItem objects.
 * LoadInto copies the stored values back into a SearchOptions. ToString builds the text that
 * SearchHistory compares to find duplicates. Filter bounds are kept as their entered strings, and
 * the summary is cached after its first non-blank build.
 */
using System.Linq;
using System.Text;
using Dradavex.MyBoardGameCollection.Models.System;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGamesSearch;

namespace Dradavex.MyBoardGameCollection;

public class HistoryItem {
	/// <summary>
	/// Cached result of ToString. Once it holds non-blank text, later property changes no longer
	/// show up in ToString or Text.
	/// </summary>
	private string? _stringVersion;

	public string? Query { get; set; }
	public CloudItem[]? Mechanics { get; set; }
	public CloudItem[]? Categories { get; set; }
	public CloudItem[]? Types { get; set; }
	public string? MinPlayersAsString { get; set; }
	public string? MaxPlayersAsString { get; set; }
	public string? MinWeightAsString { get; set; }
	public string? MaxWeightAsString { get; set; }
	public string? MinAgeAsString { get; set; }
	public Playtime? MinPlaytime { get; set; }
	public Playtime? MaxPlaytime { get; set; }
	public string? PublishedYearAsString { get; set; }

	public string? Text => ToString();

	/// <summary>
	/// Builds new Playtime and CloudItem instances rather than keeping the option objects, so the
	/// entry holds only ids and names. A null tag array stays null. MinPlaytime and MaxPlaytime of
	/// the source are read without a null check and must be set.
	/// </summary>
	public static HistoryItem ConvertFrom(SearchOptions searchOptions) {
		return new HistoryItem {
			Query = searchOptions.Query,
			MinPlayersAsString = searchOptions.MinPlayersAsString,
			MaxPlayersAsString = searchOptions.MaxPlayersAsString,
			MinWeightAsString = searchOptions.MinWeightAsString,
			MaxWeightAsString = searchOptions.MaxWeightAsString,
			MinAgeAsString = searchOptions.MinAgeAsString,
			PublishedYearAsString = searchOptions.PublishedYearAsString,
			MinPlaytime = new Playtime {
				Minutes = searchOptions.MinPlaytime.Minutes,
				Name = searchOptions.MinPlaytime.Name
			},
			MaxPlaytime = new Playtime {
				Minutes = searchOptions.MaxPlaytime.Minutes,
				Name = searchOptions.MaxPlaytime.Name
			},
			Mechanics = searchOptions.Mechanics?.Select(x => new CloudItem {
				CloudId = x.CloudId,
				Name = x.Name
			}).ToArray(),
			Categories = searchOptions.Categories?.Select(x => new CloudItem {
				CloudId = x.CloudId,
				Name = x.Name
			}).ToArray(),
			Types = searchOptions.Types?.Select(x => new CloudItem {
				CloudId = x.CloudId,
				Name = x.Name
			}).ToArray()
		};
	}

	public class Playtime {
		public int Minutes { get; set; }
		public string? Name { get; set; }
	}

	public class CloudItem {
		public int CloudId { get; set; }
		public string? Name { get; set; }
	}

	/// <summary>
	/// Appends each non-empty filter as "label: value, " in a fixed order, then trims the trailing
	/// space and drops the final comma. For example, Query "catan", one mechanic "Dice" and
	/// MinPlayersAsString "3" give "name: catan, mechanics: Dice, min-players: 3". With no filters
	/// the result is empty, and because blank text is not cached it is rebuilt on each call.
	/// </summary>
	public override string ToString() {
		if (!string.IsNullOrWhiteSpace(_stringVersion))
			return _stringVersion;

		var builder = new StringBuilder();

		if (!string.IsNullOrEmpty(Query))
			builder.Append($"name: {Query}" + ", ");

		// Tag names are joined with a bare comma, while fields are separated by a comma and a
		// space.
		if (Mechanics?.Length > 0)
			builder.Append($"mechanics: {string.Join(",", Mechanics?.Select(x => x.Name))}" + ", ");
		if (Categories?.Length > 0)
			builder.Append($"categories: {string.Join(",", Categories?.Select(x => x.Name))}" + ", ");
		if (Types?.Length > 0)
			builder.Append($"types: {string.Join(",", Types?.Select(x => x.Name))}" + ", ");

		if (!string.IsNullOrWhiteSpace(MinPlayersAsString))
			builder.Append($"min-players: {MinPlayersAsString}" + ", ");
		if (!string.IsNullOrWhiteSpace(MaxPlayersAsString))
			builder.Append($"max-players: {MaxPlayersAsString}" + ", ");

		if (!string.IsNullOrWhiteSpace(MinWeightAsString))
			builder.Append($"min-weight: {MinWeightAsString}" + ", ");
		if (!string.IsNullOrWhiteSpace(MaxWeightAsString))
			builder.Append($"max-weight: {MaxWeightAsString}" + ", ");

		if (!string.IsNullOrWhiteSpace(MinAgeAsString))
			builder.Append($"min-age: {MinAgeAsString}" + ", ");
		if (!string.IsNullOrWhiteSpace(MinPlaytime?.Name))
			builder.Append($"min-playtime: {MinPlaytime?.Name}" + ", ");
		if (!string.IsNullOrWhiteSpace(MaxPlaytime?.Name))
			builder.Append($"max-playtime: {MaxPlaytime?.Name}" + ", ");

		if (!string.IsNullOrWhiteSpace(PublishedYearAsString))
			builder.Append($"published-year: {PublishedYearAsString}" + ", ");

		var value = builder.ToString().Trim();
		if (value.EndsWith(","))
			value = value.Substring(0, value.Length - 1);

		return _stringVersion = value;
	}

	/// <summary>
	/// Resets Page to 1 so a restored search starts from the first page. Null or empty tag arrays
	/// become empty arrays, and each tag is copied into a new Category, GameType or Mechanic.
	/// MinPlaytime and MaxPlaytime must be set on this item.
	/// </summary>
	public void LoadInto(SearchOptions searchOptions) {
		searchOptions.Page = 1;
		searchOptions.Query = Query;
		searchOptions.Categories = Categories == null || Categories.Length == 0 ? [] : Categories.Select(x => new Category { Name = x.Name, CloudId = x.CloudId }).ToArray();
		searchOptions.Types = Types == null || Types.Length == 0 ? [] : Types.Select(x => new GameType { Name = x.Name, CloudId = x.CloudId }).ToArray();
		searchOptions.Mechanics = Mechanics == null || Mechanics.Length == 0 ? [] : Mechanics.Select(x => new Mechanic { Name = x.Name, CloudId = x.CloudId }).ToArray();
		searchOptions.MinPlayersAsString = MinPlayersAsString;
		searchOptions.MaxPlayersAsString = MaxPlayersAsString;
		searchOptions.MinWeightAsString = MinWeightAsString;
		searchOptions.MaxWeightAsString = MaxWeightAsString;
		searchOptions.MinAgeAsString = MinAgeAsString;
		searchOptions.MinPlaytime = new SearchOptions.Playtime() { Minutes = MinPlaytime.Minutes, Name = MinPlaytime.Name };
		searchOptions.MaxPlaytime = new SearchOptions.Playtime() { Minutes = MaxPlaytime.Minutes, Name = MaxPlaytime.Name };
		searchOptions.PublishedYearAsString = PublishedYearAsString;
	}
}
