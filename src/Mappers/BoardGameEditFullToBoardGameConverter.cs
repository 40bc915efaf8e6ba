/*
 * Maps the board game edit form back onto a user BoardGame, reusing a passed target or creating
 * one. Text fields from the form are parsed here: comma-separated lists become arrays, and numeric
 * text becomes ints or floats. Media items are synced into the target's list rather than replaced.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Dradavex.MyBoardGameCollection.Mappers.Base;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameEditFull;
using Dradavex.MyBoardGameCollection.Models.User;
using BoardGame = Dradavex.MyBoardGameCollection.Models.User.BoardGame;

namespace Dradavex.MyBoardGameCollection.Mappers;

public class BoardGameEditFullToBoardGameConverter : ToConverter<BoardGameForEdit, BoardGame>
{
	/// <summary>
	/// Splits on ", " or "," and drops empty pieces, so "A, B,,C" gives [A, B, C]; null input gives
	/// null, not an empty array.
	/// </summary>
	private string[] SplitFromEdit(string s)
	{
		return s?.Split(new[] { ", ", "," }, StringSplitOptions.RemoveEmptyEntries);
	}

	public override BoardGame Convert(BoardGameForEdit source, BoardGame target)
	{
		target ??= new BoardGame();
		target.Id = source.Id;
		target.CloudId = source.CloudId;
		target.CollectionId = source.CollectionId;
		target.ParentGameId = source.ParentGameId;
		target.Notes = source.Notes;

		// Commas become dots and the text is parsed as en-US, so "12,50" and "12.50" both give
		// 12.5. Only a decimal point is allowed, so a sign, a thousands separator, surrounding
		// spaces or null make the price 0.
		if (Single.TryParse(source.PurchasedPrice?.Replace(",", "."), NumberStyles.AllowDecimalPoint, CultureInfo.GetCultureInfo("en-US"), out float v))
		{
			target.PurchasedPrice = v;
		}
		else
		{
			target.PurchasedPrice = 0;
		}

		target.PurchasedPriceCurrency = source.PurchasedPriceCurrency;
		// A missing purchase or loan date is stored as DateTime.MinValue.
		target.PurchasedOn = source.PurchasedOn.HasValue ? source.PurchasedOn.Value : DateTime.MinValue;
		target.LoanedOn = source.LoanedOn.HasValue ? source.LoanedOn.Value : DateTime.MinValue;
		target.LoanedByPersonId = source.LoanedByPersonId;


		target.Name = source.Name?.Trim(new[] { ' ', '\n' });
		target.Edition = source.Edition;
		target.NameToSortOn = source.NameToSortOn;
		target.Description = source.Description;
		target.IsDigital = source.IsDigital;
		target.Barcode = source.Barcode;
		target.AlternativeNames = SplitFromEdit(source.AlternativeNamesAsString);
		target.Artists = SplitFromEdit(source.ArtistsAsString);
		target.Awards = SplitFromEdit(source.AwardsAsString);
		target.Designers = SplitFromEdit(source.DesignersAsString);
		target.Publishers = SplitFromEdit(source.PublishersAsString);
		target.ImageUrl = source.ImageUrl;
		target.ImageUrlThumb = source.ImageUrlThumb;


		// Each numeric text field follows one rule: blank text resets the value to 0 and a valid
		// integer is stored. Text that fails to parse leaves the target's existing value
		// untouched.
		if (string.IsNullOrWhiteSpace(source.MinPlayersAsString))
		{
			target.NumberOfPlayersMinimum = 0;
		}
		else
		{
			if (int.TryParse(source.MinPlayersAsString, out int out1))
			{
				target.NumberOfPlayersMinimum = out1;
			}
		}

		if (string.IsNullOrWhiteSpace(source.MaxPlayersAsString))
		{
			target.NumberOfPlayersMaximum = 0;
		}
		else
		{
			if (int.TryParse(source.MaxPlayersAsString, out int out1))
			{
				target.NumberOfPlayersMaximum = out1;
			}
		}

		if (string.IsNullOrWhiteSpace(source.MinPlaytimeAsString))
		{
			target.AveragePlayTimeInMinutesLow = 0;
		}
		else
		{
			if (int.TryParse(source.MinPlaytimeAsString, out int out1))
			{
				target.AveragePlayTimeInMinutesLow = out1;
			}
		}

		if (string.IsNullOrWhiteSpace(source.MaxPlaytimeAsString))
		{
			target.AveragePlayTimeInMinutesHigh = 0;
		}
		else
		{
			if (int.TryParse(source.MaxPlaytimeAsString, out int out1))
			{
				target.AveragePlayTimeInMinutesHigh = out1;
			}
		}

		if (string.IsNullOrWhiteSpace(source.MinAgeAsString))
		{
			target.MinimumAge = 0;
		}
		else
		{
			if (int.TryParse(source.MinAgeAsString, out int out1))
			{
				target.MinimumAge = out1;
			}
		}
		
		if (string.IsNullOrWhiteSpace(source.PublishedYearAsString))
		{
			target.PublishedYear = 0;
		}
		else
		{
			if (int.TryParse(source.PublishedYearAsString, out int out1))
			{
				target.PublishedYear = out1;
			}
		}
		
		if (string.IsNullOrWhiteSpace(source.ScoreInPercentAsString))
		{
			target.ScoreInPercent = 0;
		}
		else
		{
			if (int.TryParse(source.ScoreInPercentAsString, out int out1))
			{
				target.ScoreInPercent = out1;
			}
		}

		target.ComplexityId = source.Complexity?.Id;
		// Weight uses the same parse as price and is clamped to 0..5, so "7,2" becomes 5 and
		// unparsable text becomes 0.
		if (float.TryParse(source.WeightAsString?.Replace(",", "."), NumberStyles.AllowDecimalPoint, CultureInfo.GetCultureInfo("en-US"), out float out2))
		{
			target.Weight = Math.Max(0f, Math.Min(out2, 5f));
		}
		else
		{
			target.Weight = 0;
		}

		// No selected language dependency is stored as -1.
		target.LanguageDependency = source.LanguageDependency?.DependencyLevel ?? -1;
		target.LanguageId = source.LanguageId;
		// A non-empty media list is synced into the target list, which is created if null; an
		// empty or null list is replaced by a new empty list.
		if (source.Media is { Count: > 0 })
		{
			Helper.SyncCollections(source.Media, target.Media ??= new List<Media>());
		}
		else
		{
			target.Media = new List<Media>();
		}

		return target;
	}
}
