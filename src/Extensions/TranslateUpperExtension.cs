using System;
using System.Resources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Dradavex.MyBoardGameCollection.Extensions
{
    [ContentProperty("Text")]
    public class TranslateUpperExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // Same as the plain translation, then upper-cased with invariant rules.
            return Helper.GetTranslationText(Text)?.Replace("\\n", Environment.NewLine)?.ToUpperInvariant();
        }
    }
}
