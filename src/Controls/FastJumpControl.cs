/*
 * Builds a vertical index strip of '#' and A to Z for a board game list, highlighting the
 * characters that some game's sort key starts with. When a label is tapped it raises
 * ScrollListToIndexEvent with a list position. Setting Items rebuilds the strip at once, and
 * setting EventAggregator registers BuildView for list, save and delete messages so later changes
 * rebuild it too. BuildView fills _characterHash, which both label styling and FindIndexForLetter
 * read, then replaces the labels on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGames;

namespace Dradavex.MyBoardGameCollection.Controls
{
    public class FastJumpControl : Microsoft.Maui.Controls.Compatibility.Grid
    {
        #region public properties
        public static readonly BindableProperty EventAggregatorProperty =
            BindableProperty.Create("EventAggregator", typeof(IEventAggregator), typeof(FastJumpControl),
        propertyChanged: HandleEventAggregatorChanged);

        public IEventAggregator EventAggregator
        {
            get => (IEventAggregator)GetValue(EventAggregatorProperty);
            set => SetValue(EventAggregatorProperty, value);
        }

        private static void HandleEventAggregatorChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (FastJumpControl)bindable;
            control.EventAggregator = (IEventAggregator)newvalue;
            // RegisterEvents runs here rather than in the constructor, so message handling and the
            // WinUI hiding start only once this property changes.
            control.RegisterEvents();
            control.OnPropertyChanged(nameof(control.EventAggregator));
        }

        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create("Items", typeof(IList<BoardGameForList>), typeof(FastJumpControl),
                propertyChanged: HandleItemsChanged);

        public IList<BoardGameForList> Items
        {
            get => (IList<BoardGameForList>)GetValue(ItemsProperty);
            set => SetValue(ItemsProperty, value);
        }

        private static void HandleItemsChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (FastJumpControl)bindable;
            control.Items = newvalue as IList<BoardGameForList>;
            // Each new Items list rebuilds the strip, but BuildView returns early for a null or
            // empty list and leaves the previous labels in place.
            control.BuildView();
        }
        #endregion public properties

        #region private fields
        /// <summary>
        /// Holds the index characters present in Items as produced by GetChar, and is replaced on
        /// every BuildView.
        /// </summary>
        private HashSet<char> _characterHash = new HashSet<char>();
        #endregion private fields

        public FastJumpControl()
        {
            HorizontalOptions = LayoutOptions.CenterAndExpand;
            Background = Colors.LightGray;
            RowSpacing = 0;
            // 27 equal rows: row 0 is for '#' and rows 1 to 26 are for A to Z, matching the order
            // in which BuildView adds labels.
            for (int i = 0; i < 27; i++)
            {
                RowDefinitions.Add(new RowDefinition() { Height = GridLength.Star });
            }
        }

        private void RegisterEvents()
        {
            // Disable on Windows platforms because of performance issues
            if (DeviceInfo.Platform == DevicePlatform.WinUI)
            {
                IsVisible = false;
                return;
            }

            MessageHelper.Register<BoardGameListViewModel>(this, BuildView);
            MessageHelper.Register<BoardGameSavedEvent>(this, BuildView);
            MessageHelper.Register<BoardGameDeletedEvent>(this, BuildView);
        }
        private void BuildView()
        {
            // Disable on Windows platforms because of performance issues
            if (DeviceInfo.Platform == DevicePlatform.WinUI)
            {
                Device.BeginInvokeOnMainThread(() => IsVisible = false);
                return;
            }

            if (Items == null || Items.Count == 0)
                return;
            Helper.LogDebug("FastJumpControl.Initialize START.");
            var stopwatch = Stopwatch.StartNew();
            // The list is copied so the main-thread work below uses this snapshot even if Items is
            // replaced before it runs.
            var items = Items?.ToArray() ?? Array.Empty<BoardGameForList>();

            _characterHash.Clear();

            // Each item's key falls back to Name when NameToSortOn is blank. For example, "7
            // Wonders" yields '#' and "azul" yields 'A'.
            if (items.Length != 0)
                _characterHash = items
                    .Select(x => !string.IsNullOrWhiteSpace(x.NameToSortOn) ? GetChar(x.NameToSortOn) : GetChar(x.Name))
                    .Distinct()
                    .ToHash(x => x);

            // The stopwatch started above spans both the set building and this deferred label
            // rebuild.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    Children.Clear();

                    if (items.Length != 0)
                    {
                        // BatchBegin and BatchCommit bracket the 27 additions so layout is not
                        // redone per label.
                        this.BatchBegin();

                        Children.Add(CreateLabel('#', _characterHash.Contains('#')));

                        var rowIndex = 1;

                        // Letters fill rows 1 to 26 in order, so 'C' lands in row 3. Key
                        // characters outside '#' and A to Z get no label.
                        for (var c = 'A'; c <= 'Z'; c++)
                        {
                            this.Children.Add(CreateLabel(c, _characterHash.Contains(c)), 0, rowIndex);
                            rowIndex++;
                        }

                        this.BatchCommit();
                    }
                }
                finally
                {
                    Helper.LogDebug($"FastJumpControl.Initialize took {stopwatch.ElapsedMilliseconds} ms.");
                }
            });
        }

        /// <summary>
        /// An empty name gives a space, which matches no label. A leading digit gives '#', and
        /// anything else gives the uppercased first character.
        /// </summary>
        private char GetChar(string s)
        {
            if (string.IsNullOrEmpty(s))
                return ' ';

            var c = s.ToUpperInvariant()[0];

            if ('0' <= c && c <= '9')
                return '#';

            return c;
        }

        /// <summary>
        /// HeightRequest ignores contains, so every row asks for the same height: twice the small
        /// (tablet) or medium font size.
        /// </summary>
        private Label CreateLabel(char c, bool contains)
        {
            var label = new Label()
            {
                Text = c.ToString(),
                GestureRecognizers =
                        {
                            new TapGestureRecognizer()
                            {
                                // The lambda captures this label's own character.
                                Command = new Command(() => OnLetterClicked(c))
                            }
                        },
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = contains ? ResourceHelper.Get<Color>("PrimaryColor") : Colors.White,
                FontAttributes = contains ? FontAttributes.Bold : FontAttributes.None,
                FontSize = contains ? ResourceHelper.Get<double>(Device.Idiom == TargetIdiom.Tablet ? "FontSizeSmall" : "FontSizeMedium") : ResourceHelper.Get<double>("FontSizeMicro"),
                HeightRequest = 2 * ResourceHelper.Get<double>(Device.Idiom == TargetIdiom.Tablet ? "FontSizeSmall" : "FontSizeMedium"),
            };

            return label;
        }
            
        /// <summary>
        /// '#' always scrolls to index 0 without a search. A letter scrolls to its first match, and
        /// a -1 result means no scroll.
        /// </summary>
        private void OnLetterClicked(char c)
        {
            var foundIndex = 0;

            if(c != '#')
                foundIndex = FindIndexForLetter(c);

            if(foundIndex >= 0)
                OnScrollListToIndexEvent(foundIndex);
        }

        /// <summary>
        /// Returns the first item whose uppercased sort key (NameToSortOn, or Name when that is
        /// blank) starts with c. It returns -1 when Items is empty or c is not in _characterHash.
        /// For Items "Azul", "Catan" and c 'C', the result is 1.
        /// </summary>
        private int FindIndexForLetter(char c)
        {
            if (Items == null || Items.Count == 0)
                return -1;

            if (!_characterHash.Contains(c))
                return -1;

            for (var index = 0; index < Items.Count; index++)
            {
                var item = Items[index];

                if (!string.IsNullOrWhiteSpace(item.NameToSortOn))
                {
                    if(object.Equals(item.NameToSortOn.ToUpperInvariant()[0], c))
                        return index;
                }
                else if(!string.IsNullOrWhiteSpace(item.Name))
                {
                    if (object.Equals(item.Name.ToUpperInvariant()[0], c))
                        return index;
                }
            }

            return -1;
        }
        public event EventHandler<int> ScrollListToIndexEvent;

        protected virtual void OnScrollListToIndexEvent(int index)
        {
            ScrollListToIndexEvent?.Invoke(this, index);
        }

    }
}
