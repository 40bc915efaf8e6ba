/*
 * Markup extension that looks up the translation for Text and turns each literal backslash-n
 * sequence into a real newline; a missing translation yields null.
 */
using System;
using System.Resources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Dradavex.MyBoardGameCollection.Extensions
{
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return Helper.GetTranslationText(Text)?.Replace("\\n", Environment.NewLine);
        }
    }
}
