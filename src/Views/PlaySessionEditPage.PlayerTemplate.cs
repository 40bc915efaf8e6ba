/*
 * Builds, in code, the row view for one player of a play session on the session edit page: a grid
 * with player, colour, notes, score and has-won fields. LoadPlayerTemplate creates a
 * PlayerRowTemplate, gives it the page as root and returns the grid that LoadDataTemplate builds.
 * Most fields bind two-way to properties of the row's own BindingContext. The two suggestion lists
 * instead bind through the page's BindingContext. Styles and sizes are looked up first in the
 * page's resources and then in the application's, and captions pass through the translate markup
 * extension.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Inputs.DropDownControls;
using Dradavex.MyBoardGameCollection.Controls;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.ViewModels.PlaySessionObjects;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views
{
    public partial class PlaySessionEditPage : EditContentPage
    {
        /// <summary>
        /// Each call builds a new grid with new controls, so no views are shared between rows.
        /// </summary>
        private object LoadPlayerTemplate() => new PlayerRowTemplate { root = this }.LoadDataTemplate();

        private sealed partial class PlayerRowTemplate
        {
            /// <summary>
            /// Holds the page. FindResource reads its resources and LoadDataTemplate looks up
            /// "parentPage" through it, so it must be set before LoadDataTemplate runs.
            /// </summary>
            internal object root;

            /// <summary>
            /// Adds the controls in reading order and returns the grid as an object. Bindings
            /// without a source resolve against the BindingContext the row gets.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // The four rows are caption, input, caption, input. The first column is twice as
                // wide as each of the other two: for 400 units of width, 400 minus two 8-unit gaps
                // leaves 384, split 192, 96 and 96.
                var grid = new Grid
                {
                    RowDefinitions =
                    {
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto)
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition(new GridLength(2.0, GridUnitType.Star)),
                        new ColumnDefinition(GridLength.Star),
                        new ColumnDefinition(GridLength.Star)
                    },
                    ColumnSpacing = 8.0,
                    RowSpacing = 0.0,
                    Margin = new Thickness(0.0, 6.0, 0.0, 6.0)
                };

                // The items lists must come from the page's view model, not from the row's item.
                // This element serves as their binding source. If root is not an Element, this is
                // null.
                var parentPage = (root as Element)?.FindByName("parentPage");

                // The glyph and the "Player" caption share row 0, column 0.
                var glyph = new Glyph();
                glyph.SetValue(Grid.RowProperty, 0);
                glyph.SetValue(Grid.ColumnProperty, 0);
                glyph.SetValue(Glyph.GlyphColorProperty, FindResource("TextPrimaryColor"));
                glyph.SetValue(Glyph.GlyphNameProperty, "\uF643");
                glyph.SetValue(Glyph.GlyphSizeProperty, FindResource("FontSizeMicro"));
                // Start keeps the glyph at the left edge of the cell, under the caption's 14-unit
                // left margin.
                glyph.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                grid.Children.Add(glyph);

                var playerLabel = new Label();
                playerLabel.SetValue(Grid.RowProperty, 0);
                playerLabel.SetValue(Grid.ColumnProperty, 0);
                playerLabel.SetValue(VisualElement.StyleProperty, FindResource("text-header"));
                playerLabel.SetValue(Label.TextProperty, Translate("Player"));
                playerLabel.SetValue(View.MarginProperty, new Thickness(14.0, 0.0, 0.0, 0.0));
                grid.Children.Add(playerLabel);

                var playerAutocomplete = new SfAutocomplete();
                playerAutocomplete.SetValue(Grid.RowProperty, 1);
                playerAutocomplete.SetValue(Grid.ColumnProperty, 0);
                playerAutocomplete.SetValue(VisualElement.StyleProperty, FindResource("edit-autocomplete"));
                // Because of the explicit source, the path starts at the page's BindingContext.
                playerAutocomplete.SetBinding(DropDownListBase.ItemsSourceProperty, new Binding("BindingContext.SupportingData.Persons", BindingMode.OneWay, source: parentPage));
                playerAutocomplete.SetValue(DropDownListBase.DisplayMemberPathProperty, "Name");
                // Both the selected item and the typed text flow back to the row. A name that
                // matches no listed person still reaches SelectedPlayerName.
                playerAutocomplete.SetBinding(DropDownListBase.SelectedItemProperty, new Binding("SelectedPlayer", BindingMode.TwoWay));
                playerAutocomplete.SetBinding(DropDownListBase.TextProperty, new Binding("SelectedPlayerName", BindingMode.TwoWay));
                playerAutocomplete.SetValue(SfDropdownEntry.FontSizeProperty, FindResource("FontSizeSmall"));
                // The suggestion list opens above the field.
                playerAutocomplete.SetValue(DropDownListBase.DropDownPlacementProperty, DropDownPlacement.Top);
                grid.Children.Add(playerAutocomplete);

                var colorLabel = new Label();
                colorLabel.SetValue(Grid.RowProperty, 0);
                colorLabel.SetValue(Grid.ColumnProperty, 1);
                // The colour caption and its field span columns 1 and 2, above and over the score
                // and has-won columns.
                colorLabel.SetValue(Grid.ColumnSpanProperty, 2);
                colorLabel.SetValue(VisualElement.StyleProperty, FindResource("text-header"));
                colorLabel.SetValue(Label.TextProperty, Translate("Color"));
                colorLabel.SetValue(View.MarginProperty, new Thickness(0.0));
                grid.Children.Add(colorLabel);

                var colorAutocomplete = new SfAutocomplete();
                colorAutocomplete.SetValue(Grid.RowProperty, 1);
                colorAutocomplete.SetValue(Grid.ColumnProperty, 1);
                colorAutocomplete.SetValue(Grid.ColumnSpanProperty, 2);
                colorAutocomplete.SetValue(VisualElement.StyleProperty, FindResource("edit-autocomplete"));
                colorAutocomplete.SetBinding(DropDownListBase.ItemsSourceProperty, new Binding("BindingContext.SupportingData.Colors", BindingMode.OneWay, source: parentPage));
                // Only the text is bound here, with no display path and no selected item. The
                // picked or typed text is what is written to ColorName.
                colorAutocomplete.SetBinding(DropDownListBase.TextProperty, new Binding("ColorName", BindingMode.TwoWay));
                colorAutocomplete.SetValue(SfDropdownEntry.FontSizeProperty, FindResource("FontSizeSmall"));
                colorAutocomplete.SetValue(DropDownListBase.DropDownPlacementProperty, DropDownPlacement.Top);
                grid.Children.Add(colorAutocomplete);

                var notesLabel = new Label();
                notesLabel.SetValue(Grid.RowProperty, 2);
                notesLabel.SetValue(Grid.ColumnProperty, 0);
                notesLabel.SetValue(VisualElement.StyleProperty, FindResource("text-header"));
                notesLabel.SetValue(Label.TextProperty, Translate("Notes"));
                notesLabel.SetValue(View.MarginProperty, new Thickness(0.0));
                grid.Children.Add(notesLabel);

                var notesEntry = new Entry();
                notesEntry.SetValue(Grid.RowProperty, 3);
                notesEntry.SetValue(Grid.ColumnProperty, 0);
                notesEntry.SetValue(VisualElement.StyleProperty, FindResource("edit-entry"));
                notesEntry.SetBinding(Entry.TextProperty, new Binding("Notes", BindingMode.TwoWay));
                notesEntry.SetValue(Entry.FontSizeProperty, FindResource("FontSizeSmall"));
                grid.Children.Add(notesEntry);

                var scoreLabel = new Label();
                scoreLabel.SetValue(Grid.RowProperty, 2);
                scoreLabel.SetValue(Grid.ColumnProperty, 1);
                scoreLabel.SetValue(VisualElement.StyleProperty, FindResource("text-header"));
                scoreLabel.SetValue(Label.TextProperty, Translate("Score"));
                // The 24-unit right padding is inside the caption, which starts the score column.
                scoreLabel.SetValue(Label.PaddingProperty, new Thickness(0.0, 0.0, 24.0, 0.0));
                scoreLabel.SetValue(View.MarginProperty, new Thickness(0.0));
                grid.Children.Add(scoreLabel);

                var scoreEntry = new Entry();
                scoreEntry.SetValue(Grid.RowProperty, 3);
                scoreEntry.SetValue(Grid.ColumnProperty, 1);
                scoreEntry.SetValue(VisualElement.StyleProperty, FindResource("edit-entry"));
                scoreEntry.SetValue(Entry.FontSizeProperty, FindResource("FontSizeSmall"));
                scoreEntry.SetBinding(Entry.TextProperty, new Binding("Score", BindingMode.TwoWay));
                grid.Children.Add(scoreEntry);

                var hasWonLabel = new Label();
                hasWonLabel.SetValue(Grid.RowProperty, 2);
                hasWonLabel.SetValue(Grid.ColumnProperty, 2);
                hasWonLabel.SetValue(VisualElement.StyleProperty, FindResource("text-header"));
                hasWonLabel.SetValue(Label.TextProperty, Translate("HasWon"));
                hasWonLabel.SetValue(View.MarginProperty, new Thickness(0.0));
                grid.Children.Add(hasWonLabel);

                var hasWonCheckBox = new CheckBox();
                hasWonCheckBox.SetValue(Grid.RowProperty, 3);
                hasWonCheckBox.SetValue(Grid.ColumnProperty, 2);
                hasWonCheckBox.SetValue(VisualElement.StyleProperty, FindResource("edit-checkbox"));
                hasWonCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("HasWon", BindingMode.TwoWay));
                grid.Children.Add(hasWonCheckBox);

                return grid;
            }

            /// <summary>
            /// Looks up a key in the page's own resource dictionary first, then in the current
            /// application's, so a page entry overrides an application one with the same key.
            /// </summary>
            private object FindResource(string key)
            {
                object value;
                if (root is VisualElement page && page.Resources.TryGetValue(key, out value))
                {
                    return value;
                }

                // Application.Current is checked so that no lookup is made when there is no
                // running application.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                {
                    return value;
                }

                // A key found in neither dictionary yields null, and that null is what the caller
                // passes to SetValue.
                return null;
            }

            /// <summary>
            /// Static, so it does not use root. Each call creates a fresh extension with the given
            /// key and a new XamlServiceProvider, and returns whatever its ProvideValue yields.
            /// </summary>
            private static object Translate(string text)
            {
                return ((IMarkupExtension)new TranslateUpperExtension { Text = text }).ProvideValue(new XamlServiceProvider());
            }
        }
    }
}
