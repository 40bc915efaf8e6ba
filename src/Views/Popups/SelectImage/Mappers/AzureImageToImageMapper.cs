/*
 * Copies one Azure image search result into the app's Image, filling a given target or a new one.
 * The name falls back to the text, a "#" is prefixed to the accent color, and large byte sizes are
 * relabelled in kilobytes.
 */
using System;
using Images = Dradavex.MyBoardGameCollection.Views.Popups.SelectImage.Objects;
using Azure = Microsoft.Azure.CognitiveServices.Search.ImageSearch.Models;

namespace Dradavex.MyBoardGameCollection.Views.Popups.SelectImage.Mappers
{
    public static class AzureImageToImageMapper
    {
        public static Images.Image ConvertToImage(Azure.ImageObject source, Images.Image target = null)
        {
            if (target == null)
                target = new Images.Image();

            target.Text = source.Name ?? source.Text;
            target.AccentColor = "#" + source.AccentColor;
            target.Url = source.ContentUrl;
            target.UrlThumb = source.ThumbnailUrl;
            target.OriginalWebsiteUrl = source.HostPageUrl;
            target.ContentSize = ConvertSize(source.ContentSize);
            return target;
        }

        /// <summary>
        /// Expects "&lt;number&gt; &lt;unit&gt;". For example, "5000 B" gives 5000 / 1024 = 4 by
        /// integer division, so "4 kB". Values of 4000 or less, non-numbers, other units or other
        /// shapes come back unchanged.
        /// </summary>
        private static string ConvertSize(string contentSize)
        {
            var split = contentSize.Split(' ');
            if (split.Length != 2)
                return contentSize;
            if (Int32.TryParse(split[0], out var number))
            {
                if (number <= 4000)
                    return contentSize;

                number = number / 1024; // Bytes to KB
                if (split[1] == "B")
                    return $"{number} kB";
            }
            return contentSize;
        }
    }
}
