/*
 * Shows a caption and a value on one tail-truncated line as two spans of a FormattedString: the
 * caption in the secondary text color and the value in the primary one. InfoText writes the first
 * span directly. ValueText and ValueArray are bindable, and their change callbacks copy the new
 * value into the second span; the array is first converted through
 * Helper.ConvertListToSortedString. Whichever of the two changed last decides the shown value.
 * TappedCommand makes the whole label tappable.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Color = Microsoft.Maui.Graphics.Color;


namespace Dradavex.MyBoardGameCollection.Controls
{
    public class LabelDetail : Label
    {
        /// <summary>
        /// Both spans are created once in the constructor and kept; the callbacks and InfoText
        /// write into them instead of replacing FormattedText.
        /// </summary>
        private Span InfoSpan { get; }
        private Span ValueSpan { get; }

        #region Properties
        public static readonly BindableProperty TappedCommandProperty =
            BindableProperty.Create(nameof(TappedCommand),
                                    typeof(ICommand),
                                    typeof(LabelDetail),
                                    null,
                                    BindingMode.OneWay,
                                    null,
                                    HandleTappedCommandChanged);

        static void HandleTappedCommandChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is LabelDetail controlDetail)
            {
                controlDetail.TappedCommand = (ICommand)newvalue;
                // Clearing first keeps exactly one tap recognizer, so assigning a new command
                // replaces the old one instead of adding a second that would also fire.
                controlDetail.GestureRecognizers.Clear();
                controlDetail.GestureRecognizers.Add(new TapGestureRecognizer { Command = controlDetail.TappedCommand });
            }
        }
        public ICommand TappedCommand
        {
            get => (ICommand)GetValue(TappedCommandProperty);
            set => SetValue(TappedCommandProperty, value);
        }

        #region ValueArray
        public new static readonly BindableProperty ValueArrayProperty =
            BindableProperty.Create(nameof(ValueArray),
                                    typeof(IEnumerable<string>),
                                    typeof(LabelDetail),
                                    null,
                                    BindingMode.OneWay,
                                    null,
                                    HandleValueArrayChanged);
        static void HandleValueArrayChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is LabelDetail controlDetail)
            {
                var value = (IEnumerable<string>)newvalue;

                controlDetail.ValueArray = value;
                if (controlDetail.ValueSpan != null)
                    controlDetail.ValueSpan.Text = Helper.ConvertListToSortedString(value);
            }
        }
        public IEnumerable<string> ValueArray
        {
            get => (IEnumerable<string>)GetValue(ValueArrayProperty);
            // The changed-callback sets the value it already holds; setting it again from code would drop the binding.
            set { if (!Equals(GetValue(ValueArrayProperty), value)) SetValue(ValueArrayProperty, value); }
        }
        #endregion

        #region ValueText
        public static readonly BindableProperty ValueTextProperty =
            BindableProperty.Create(nameof(ValueText),
                                    typeof(string),
                                    typeof(LabelDetail),
                                    null,
                                    BindingMode.OneWay,
                                    null,
                                    HandleValueTextChanged);
        static void HandleValueTextChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is LabelDetail controlDetail)
            {
                var value = (string)newvalue;
                controlDetail.ValueText = value;
                if (controlDetail.ValueSpan != null)
                    controlDetail.ValueSpan.Text = value;
            }
        }
        public string ValueText
        {
            get => (string)GetValue(ValueTextProperty);
            // The changed-callback sets the value it already holds; setting it again from code would drop the binding.
            set { if (!Equals(GetValue(ValueTextProperty), value)) SetValue(ValueTextProperty, value); }
        }

        public string InfoText
        {
            // The setter appends a space as the gap before the value span, and the getter trims it
            // off again. Example: setting Players: stores it with a trailing space and reads back
            // Players: without it.
            get => InfoSpan.Text.Trim();
            set => InfoSpan.Text = value + " ";
        }
        #endregion
        #endregion

        #region Constructors
        /// <summary>
        /// Styling is fixed here from resource keys; the value span overrides only the text color,
        /// so both spans keep the label's small font size.
        /// </summary>
        public LabelDetail()
        {
            LineBreakMode = LineBreakMode.TailTruncation;
            FontSize = ResourceHelper.Get<double>("FontSizeSmall");
            TextColor = ResourceHelper.Get<Color>("TextSecondaryColor");

            // Adding info first and value second sets their left-to-right order on the line.
            FormattedText = new FormattedString();
            FormattedText.Spans.Add(InfoSpan = new Span());
            FormattedText.Spans.Add(ValueSpan = new Span { TextColor = ResourceHelper.Get<Color>("TextPrimaryColor") });
        }
        #endregion
    }
}
