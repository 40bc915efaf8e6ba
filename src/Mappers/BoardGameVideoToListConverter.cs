/*
 * Turns a cloud video result into a list row, formatting its duration text as a clock-style
 * string.
 */
using System;
using Dradavex.MyBoardGameCollection.CloudService.Objects;
using Dradavex.MyBoardGameCollection.Mappers.Base;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;

namespace Dradavex.MyBoardGameCollection.Mappers;

public class BoardGameVideoToListConverter : ToConverter<VideoResultItem, VideoForList>
{
	public override VideoForList Convert(VideoResultItem source, VideoForList target)
	{
		return new VideoForList
		       {
			       Text = source.Title,
			       Language = source.Language,
			       Duration = GetDuration(source.Duration),
			       VideoId = source.VideoId,
			       ImageUrlThumb = source.VideoImageUrlThumb,
			       ImageUrl = source.VideoImageUrl
		       };
	}

	/// <summary>
	/// Reads an ISO 8601 style duration such as "PT1H5M3S". It strips "PT", then takes the text
	/// before H, M and S in turn, padding minutes and seconds to two digits, which gives "1:05:03".
	/// Missing parts get defaults, so "PT45S" gives "0:00:45", and blank input gives an empty
	/// string.
	/// </summary>
	private string GetDuration(string duration)
	{
		if (string.IsNullOrWhiteSpace(duration))
		{
			return "";
		}

		string hours = "";
		string minutes = "";
		string seconds = "";
		duration = duration.Replace("PT", "");

		int pos = duration.IndexOf("H", StringComparison.Ordinal);
		// With pos > 0, a letter at index 0 gives no value for that part.
		if (pos > 0)
		{
			hours = duration.Substring(0, pos);
			if (duration.Length > pos + 1)
			{
				duration = duration.Substring(pos + 1);
			}
			else
			{
				duration = "";
			}
		}

		pos = duration.IndexOf("M", StringComparison.Ordinal);
		if (pos > 0)
		{
			minutes = duration.Substring(0, pos);
			minutes = minutes.PadLeft(2, '0');
			if (duration.Length > pos + 1)
			{
				duration = duration.Substring(pos + 1);
			}
			else
			{
				duration = "";
			}
		}

		pos = duration.IndexOf("S", StringComparison.Ordinal);
		if (pos > 0)
		{
			seconds = duration.Substring(0, pos);
			seconds = seconds.PadLeft(2, '0');
		}

		if (string.IsNullOrEmpty(hours))
		{
			hours = "0";
		}
		if (string.IsNullOrEmpty(minutes))
		{
			minutes = "00";
		}
		if (string.IsNullOrEmpty(seconds))
		{
			seconds = "00";
		}

		return $"{hours}:{minutes}:{seconds}";
	}
}
