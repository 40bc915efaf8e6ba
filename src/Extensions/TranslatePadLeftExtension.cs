/*
 * Looks up the translation for Text, turns backslash-n into newlines and adds one leading space; a
 * missing translation yields a lone space, not null.
 */
using System;
using System.Resources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Dradavex.MyBoardGameCollection.Extensions
{
    [ContentProperty("Text")]
    public class TranslatePadLeftExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return " " + Helper.GetTranslationText(Text)?.Replace("\\n", Environment.NewLine);
        }
    }
}
