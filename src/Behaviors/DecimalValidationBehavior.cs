/*
 * Restricts an Entry to digits and the two decimal separators, and rewrites any typed separator to
 * the current culture's currency decimal separator. Attaching subscribes the text handler and
 * detaching unsubscribes it, so the behavior keeps no state of its own.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using System.Linq;

namespace Dradavex.MyBoardGameCollection.Behaviors
{
    public class DecimalValidationBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        private static void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            if (!string.IsNullOrWhiteSpace(args.NewTextValue))
            {
                string separator = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
                // Whichever of '.' and ',' is not the culture separator gets swapped, so with ','
                // as the separator, "3.5" becomes "3,5".
                string otherSeparator = separator == "." ? "," : ".";

                bool isValid = args.NewTextValue.ToCharArray().All(c => c == '.' || c == ',' || (c >= '0' && c <= '9'));

                ((Entry)sender).Text = isValid ? args.NewTextValue?.Replace(otherSeparator, separator) : args.NewTextValue.Remove(args.NewTextValue.Length - 1);
            }
        }
    }
}
