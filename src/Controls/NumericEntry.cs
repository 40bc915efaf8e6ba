/*
 * Entry with centered text and a numeric keyboard whose validation behavior follows EntryType.
 * Setting EntryType clears all behaviors and attaches a DecimalValidationBehavior or a
 * NumberValidationBehavior. Until EntryType is set, no validation behavior is attached, even
 * though the field defaults to Decimal.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Dradavex.MyBoardGameCollection.Behaviors;

namespace Dradavex.MyBoardGameCollection.Controls
{
    public class NumericEntry : Entry
    {
        public enum EntryTypes { Decimal, Number }
        private EntryTypes _entryTypes;
        public EntryTypes EntryType { get => _entryTypes; set { _entryTypes = value; LoadBehaviour(); } }

        public NumericEntry()
        {
            HorizontalTextAlignment = TextAlignment.Center;
            Keyboard = Keyboard.Numeric;
        }

        private void LoadBehaviour()
        {
            // Clearing removes any other behaviors added to the entry too, so the validation
            // behavior ends up as the only one.
            Behaviors.Clear();
            switch (EntryType)
            {
                case EntryTypes.Decimal:
                    Behaviors.Add(new DecimalValidationBehavior());
                    break;
                case EntryTypes.Number:
                    Behaviors.Add(new NumberValidationBehavior());
                    break;
            }
        }
    }
}
