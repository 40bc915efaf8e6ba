/*
 * Resolves its view model from the service container, then on each appearance shows the add action
 * as a floating button on Android or as one glyph toolbar item bound to the view model's add
 * command on other platforms.
 */
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views;

public partial class ToolHealthTrackerPage : BaseContentPage
{
    public override StackLayout AdLayout => AdContent;

    public ToolHealthTrackerPage()
    {
        InitializeComponent();

        this.Appearing += (object? sender, EventArgs e) =>
        {
            if (BindingContext is not ToolHealthTrackerViewModel vm)
                return;

            // An empty toolbar marks first setup, so repeated appearances add no duplicate item;
            // on Android it stays empty, so this branch runs every time.
            if (ToolbarItems.Count == 0)
            {
                if (DeviceInfo.Platform == DevicePlatform.Android)
                    fab.IsVisible = true;
                else
                {
                    ToolbarItems.Add(new Dradavex.MyBoardGameCollection.Controls.GlyphToolbarItem(
                        AppResources.Add?.ToUpperInvariant(), "\uF415", vm.AddCommand, null));
                    fab.IsVisible = false;
                }
            }
        };

        BindingContext = ServiceHelper.GetService<ToolHealthTrackerViewModel>();
    }
}
