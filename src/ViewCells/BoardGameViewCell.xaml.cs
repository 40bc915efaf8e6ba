/*
 * Fills a grid cell for one board game list item whose layout comes from XAML. Each
 * binding-context change pushes the item's fields into the named child views. The item also gets a
 * callback that re-runs that fill on the main thread while the cell still shows it. Tag strings
 * are turned into Tag objects through two static caches shared by every cell, so a repeated tag
 * string is split only once.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

using Dradavex.MyBoardGameCollection.Controls;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGames;

namespace Dradavex.MyBoardGameCollection.ViewCells;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BoardGameViewCell : Grid
{
	/// <summary>
	/// Keyed by an item's whole tags string. ParseTags adds entries here, and nothing in this class
	/// removes them.
	/// </summary>
	private static Dictionary<string, Tag[]> TagsStringToTagList = new();
	/// <summary>
	/// Keyed by a single tag string, so identical tags on different items share one Tag instance.
	/// </summary>
	private static Dictionary<string, Tag> TagStringToTag = new();

	public BoardGameViewCell()
	{
		InitializeComponent();
	}

	protected override void OnBindingContextChanged()
	{
		base.OnBindingContextChanged();

		// A null context leaves the previous content in place.
		if (BindingContext != null)
		{
			UpdateView((BoardGameForList)BindingContext);
		}
	}

	private void UpdateView(BoardGameForList item)
	{
		// The callback is set on every binding so it targets the cell currently showing the item;
		// it marshals to the main thread because the item may ask for a redraw from a background thread.
		item.UpdateView = () =>
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				if (ReferenceEquals(BindingContext, item))
				{
					UpdateView(item);
				}
			});
		};

		// A missing, unparsable or relative URL clears the image so the previous item's picture is
		// not kept.
		if (!string.IsNullOrEmpty(item.ImageUrl) && Uri.TryCreate(item.ImageUrl, UriKind.Absolute, out Uri? result))
		{
			Image.Source = ImageSource.FromUri(result);
		}
		else
		{
			Image.Source = null!;
		}

		Name.FormattedText.Spans[0].Text = item.Name;

		string edition = item.Edition ?? string.Empty;
		// Appending null adds nothing. For example, edition "Deluxe" with year 2019 gives "
		// (Deluxe, 2019)", the year alone gives " (2019)", and neither clears the second span.
		string year = item.PublishedYear > 0 ? $"{item.PublishedYear}" : null!;

		if (!string.IsNullOrEmpty(edition) && !string.IsNullOrEmpty(year))
		{
			edition += ", ";
		}

		edition += year;

		if (string.IsNullOrEmpty(edition))
		{
			Name.FormattedText.Spans[1].Text = null!;
		}
		else
		{
			Name.FormattedText.Spans[1].Text = $" ({edition})";
		}

		IsCloud.IsVisible = item.IsDigital;
		IsFavorite.IsVisible = item.IsFavorite;

		PlayerInfo.Text = item.GetPlayerInfo();

		PlaytimeInfo.Text = item.GetPlaytimeInfo();

		if (item.IsExpansion)
		{
			ContainerIsExpansion.IsVisible = true;
			if (item.IsBelowParentInList)
			{
				ExpansionIcon.GlyphName = "\uF60D";
			}
			else
			{
				ExpansionIcon.GlyphName = "\uF374";
			}
		}
		else
		{
			ContainerIsExpansion.IsVisible = false;
		}

		if (item.Weight_x1000 > 0)
		{
			Weight.IsVisible = true;
			// Weight is stored multiplied by 1000, so 2350 shows as "2.35".
			Weight.FormattedText.Spans[0].Text = $"{item.Weight_x1000 / 1000.0:0.00}";
			Weight.FormattedText.Spans[2].Text = item.GetWeightTextAsPlusses();
		}
		else
		{
			Weight.IsVisible = false;
		}

		if (item.ScoreInPercentage > 0)
		{
			Score.IsVisible = true;
			Score.FormattedText.Spans[0].Text = $"{item.ScoreInPercentage}";
		}
		else
		{
			Score.IsVisible = false;
		}

		// The tag labels are rebuilt on every update because the cell may now be showing a
		// different item.
		TagContainer.Children.Clear();

		if (!string.IsNullOrEmpty(item.Tags))
		{
			TagContainer.BatchBegin();
			foreach (Tag tag in ParseTags(item.Tags))
			{
				Label lblTag = new()
				{
					LineBreakMode = LineBreakMode.TailTruncation,
					MaxLines = 2,
					Text = tag.Name,
					FontSize = ResourceHelper.Get<double>("FontSizePico"),
					TextColor = Color.FromArgb(tag.TextColorAsHex),
					Background = tag.Background,
					Padding = new Thickness(4, 1, 4, 1)
				};

				TagContainer.Children.Add(lblTag);
			}
			TagContainer.BatchCommit();
		}
	}

	private Tag[] ParseTags(string tagsAsString)
	{
		// A cache hit returns the same array instance for every item with an identical tags
		// string.
		if (TagsStringToTagList.TryGetValue(tagsAsString, out Tag[]? result))
		{
			return result;
		}

		var tags = Helper.ConvertFromString(tagsAsString);
		var tagList = new Tag[tags.Length];

		for (var i = 0; i < tags.Length; i++)
		{
			var tagString = tags[i];

			if (TagStringToTag.TryGetValue(tagString, out var tag))
			{
				tagList[i] = tag;
				continue;
			}

			// A tag string holds the name, text colour and background colour separated by '¨'.
			// Missing parts fall back to the defaults below.
			var split = tagString.Split('¨');

			Tag newTag = new Tag
			{
				Name = split[0],
				TextColorAsHex = split.Length > 1 ? split[1] : "000000",
				BackgroundColorAsHex = split.Length > 2 ? split[2] : "FFFFFF",
			};

			tagList[i] = newTag;
			TagStringToTag.Add(tagString, newTag);
		}

		// The early return above ensures this key is new when this line is reached.
		TagsStringToTagList.Add(tagsAsString, tagList);

		return tagList;
	}
}
