/*
 * Looks up the translation for Text, turns backslash-n into newlines and title-cases the result,
 * so "ADD TO" becomes "Add To"; null or empty text yields null.
 */
using System;
using System.Resources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Dradavex.MyBoardGameCollection.Extensions
{
    [ContentProperty("Text")]
    public class TranslatePascalExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public string ToTitleCase(string title)
        {
            return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(title.ToLower());
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            string value = Helper.GetTranslationText(Text)?.Replace("\\n", Environment.NewLine);
            if (string.IsNullOrEmpty(value))
                return null;
            // Lowercasing first lets title casing reach words written in capitals, which
            // ToTitleCase would otherwise leave as they are.
            value = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.ToLowerInvariant());
            return value;
        }
    }
}
