/*
 * Draws underlined link text. One auto-sized grid row holds a 1-unit gray line pinned to the
 * bottom and a 12-point label lifted 2 units above it. Text forwards to that label, and the tap
 * command opens Url in the browser.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Graphics;
using System;

namespace Dradavex.MyBoardGameCollection.Controls
{
    public class LinkLabel : GridEx
    {
        private readonly Label _label;

        public string Text
        {
            get => _label.Text;
            set => _label.Text = value;
        }

        public string Url { get; set; }

        public LinkLabel()
        {
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            Children.Add(new BoxView { HeightRequest = 1,
                                       Background = Brush.Gray,
                                       VerticalOptions = LayoutOptions.End });

            Children.Add(_label = new Label { FontSize = 12,
                                              Margin = new Microsoft.Maui.Thickness(0, 0, 0, 2) });

            // Url is read only when tapped, so it may be set after construction.
            TappedCommand = new Microsoft.Maui.Controls.Command(async () => await Helper.OpenBrowser(Url));
        }
    }
}
