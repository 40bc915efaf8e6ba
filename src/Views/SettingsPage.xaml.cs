/*
 * Settings page for SettingsViewModel that loads its markup and exposes AdContent as its ad
 * layout.
 */
using Microsoft.Maui.Graphics;
using Dradavex.MyBoardGameCollection.Maui.Views.Base;
using Dradavex.MyBoardGameCollection.ViewModels;

namespace Dradavex.MyBoardGameCollection.Views;

public partial class SettingsPage : MbgcContentPage<SettingsViewModel>
{
    public override StackLayout AdLayout => AdContent;

    public SettingsPage()
    {
        // Assigns the named markup elements, so AdContent is null until this runs.
        InitializeComponent();
    }
}
