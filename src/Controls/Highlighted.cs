/*
 * Shows a date- and language-filtered list of featured games as a grid with a header row, then one
 * image-and-title row per game. The constructor starts LoadHighlighted. It takes JSON from the
 * copy cached in AppSettings for today, or downloads it, and deserializes it into
 * _highlightedGames. When that task ends, work moves to the main thread. There InitializeControl
 * defines the rows and columns and LoadData fills them. Tapping a title or subtitle passes that
 * game to ItemTappedCommand.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility;
using Newtonsoft.Json;
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Controls.Objects.HighlightedObjects;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Color = Microsoft.Maui.Graphics.Color;

namespace Dradavex.MyBoardGameCollection.Controls
{
    public class Highlighted : Microsoft.Maui.Controls.Compatibility.Grid
    {
        /// <summary>
        /// Stays null until LoadHighlighted assigns it, for example when deserialization throws;
        /// both layout methods return early while it is null.
        /// </summary>
        HighlightedGames _highlightedGames;

        public static readonly BindableProperty ItemTappedCommandProperty = BindableProperty.Create(nameof(ItemTappedCommand),
                                                                                                    typeof(ICommand),
                                                                                                    typeof(Highlighted),
                                                                                                    null,
                                                                                                    BindingMode.OneWay,
                                                                                                    null,
                                                                                                    HandleItemTappedCommandChanged);
        static void HandleItemTappedCommandChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is Highlighted control)
                control.ItemTappedCommand = newvalue as ICommand;
        }
        public ICommand ItemTappedCommand
        {
            get => (ICommand)GetValue(ItemTappedCommandProperty);
            set => SetValue(ItemTappedCommandProperty, value);
        }

        #region Constructor
        public Highlighted()
        {
            // The continuation may run off the UI thread, and the download's ConfigureAwait(false)
            // can also leave work there, so the grid is only touched inside
            // BeginInvokeOnMainThread. InitializeControl must run before LoadData, because
            // LoadData places children into the rows it defines.
            _ = LoadHighlighted().ContinueWith((t) =>
            {
                if (t.IsCompleted)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        InitializeControl();
                        try
                        {
                            // An exception from any game, for example an ImageUrl the Uri
                            // constructor rejects, ends the loop here and is logged; rows added
                            // before it stay.
                            LoadData();
                        }
                        catch (Exception ex)
                        {
                            Helper.LogDebug(ex);
                        }
                    });
                }
            });
        }
        #endregion

        #region Methods
        private void InitializeControl()
        {
            if (_highlightedGames == null)
                return;

            ColumnSpacing = 8;

            RowDefinitions.Clear();
            // Row 0 is the auto-sized header, and each game gets a 60-unit row counted before
            // LoadData filters by date and language, so filtered-out games leave empty rows at the
            // bottom. Example: 4 games with 3 shown fills rows 1 to 3 and leaves row 4 empty.
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            for (int i = 0; i < _highlightedGames.Count; i++)
                RowDefinitions.Add(new RowDefinition { Height = 60 });

            ColumnDefinitions.Clear();
            // Column 0 is a fixed 50-unit image column; column 1 takes the remaining width for the
            // text.
            ColumnDefinitions.Add(new ColumnDefinition { Width = 50 });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        }

        private async Task LoadHighlighted()
        {
            var data = await GetOrDownloadData();
            // Null or empty data, from no cache, no connection or a failed download, yields an
            // empty list, so LoadData adds nothing, not even the header.
            if (!string.IsNullOrEmpty(data))
                _highlightedGames = JsonConvert.DeserializeObject<HighlightedGames>(data);
            else
                _highlightedGames = new HighlightedGames();
        }

        private async Task<string> GetOrDownloadData()
        {
            //If the data is still valid, then take it from here.
            if (AppSettings.HighlightedDataDate >= DateTime.Now.Date)
                return AppSettings.HighlightedData;

            // Without a connection an expired cache is not used as a fallback; null is returned
            // instead.
            if (!Helper.HasInternet())
                return null;

            try
            {
                //Download the file and set it to settings.
                var result = await Helper.DownloadTextAsync("https://boardgames.example/mbgc/highlighted.json")
                                         .ConfigureAwait(false);
                // The cache stores only the day, so a copy downloaded today is reused until the
                // date changes. A null result leaves the old cache and its date untouched, so the
                // next call tries again.
                if (result != null)
                {
                    AppSettings.HighlightedData = result;
                    AppSettings.HighlightedDataDate = DateTime.Now.Date;
                }

                return result;
            }
            catch
            {
                // Any download failure is swallowed and treated the same as having no data.
                return null;
            }
        }

        private void LoadData()
        {
            Children.Clear();
            if (_highlightedGames == null)
                return;

            // Starts at 1 because row 0 holds the header; it advances only for shown games, so
            // they fill consecutive rows.
            var i = 1;
            foreach (var item in _highlightedGames)
            {
                //Check dates
                if (item.StartDate != null && item.StartDate > DateTime.Now.Date)
                    continue;
                // Together with the start check above, both bounds are inclusive: a game whose
                // StartDate or EndDate is today is shown.
                if (item.EndDate != null && item.EndDate < DateTime.Now.Date)
                    continue;

                //Check language
                if (item.LanguageTwoLetterCode != null &&
                    !Helper.GetSystemLanguageTwoLetterCode().Equals(item.LanguageTwoLetterCode, StringComparison.OrdinalIgnoreCase) &&
                    !(AppSettings.DefaultLanguageCode ?? "").Equals(item.LanguageTwoLetterCode, StringComparison.OrdinalIgnoreCase))
                {
                    // A game with a language code is skipped only if it matches neither the system
                    // language nor DefaultLanguageCode, ignoring case; games with a null code show
                    // everywhere. Example: item de, system en and default de is shown.
                    continue;
                }

                Children.Add(new Image { Source = ImageSource.FromUri(new Uri(item.ImageUrl)),
                                         HorizontalOptions = LayoutOptions.FillAndExpand,
                                         VerticalOptions = LayoutOptions.FillAndExpand },
                                         0,
                                         i);

                // Title and subtitle labels each get their own command capturing this game, so
                // tapping either passes the same item to ItemTappedCommand.
                var mainText = new LabelEx { Style = ResourceHelper.Get<Style>("text-medium-bold"),
                                             Text = item.Title,
                                             LineBreakMode = LineBreakMode.NoWrap,
                                             TappedCommand = new Command(() => ItemTappedCommand.Execute(item)) };

                // With a subtitle, both labels stack in a vertically centered layout in column 1;
                // without one, the title alone is centered in its cell.
                if (!string.IsNullOrEmpty(item.Subtitle))
                {
                    var plates = new Microsoft.Maui.Controls.Compatibility.StackLayout { VerticalOptions = LayoutOptions.Center,
                                                   Spacing = 0 };
                    plates.Children.Add(mainText);
                    plates.Children.Add(new LabelEx { Style = ResourceHelper.Get<Style>("text-micro-tertiary"),
                                                      Text = item.Subtitle,
                                                      LineBreakMode = LineBreakMode.NoWrap,
                                                      TappedCommand = new Command(() => ItemTappedCommand.Execute(item))  });
                    Children.Add(plates, 1, i);
                }
                else
                {
                    mainText.VerticalOptions = LayoutOptions.CenterAndExpand;
                    mainText.VerticalTextAlignment = TextAlignment.Center;
                    Children.Add(mainText, 1, i);
                }

                i++;
            }

            // The header is added after the loop, so this count covers only game cells; when no
            // game is shown the control stays empty.
            if (Children.Count > 0)
            {
                var highlighted = new Label { Text = AppResources.Highlighted?.ToUpperInvariant(),
                                              Margin = new Thickness(0, 12, 0, 0),
                                              Style = ResourceHelper.Get<Style>("text-micro-secondary") };
                Children.Add(highlighted, 0, 0);
                // Spanning both columns lets the header text run across the image column too.
                SetColumnSpan(highlighted, 2);
            }
        }
        #endregion
    }
}
