/*
 * Part of SettingsPage, tied to SettingsViewModel through its generic base page; the constructor
 * only builds the XAML-declared view.
 */
using CommunityToolkit.Mvvm.Input;
using System.Runtime.CompilerServices;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Maui.Views.Base;
using Dradavex.MyBoardGameCollection.ViewModels;

namespace Dradavex.MyBoardGameCollection.Views;

public partial class SettingsPage : MbgcContentPage<SettingsViewModel>
{
    public SettingsPage()
    {
        // Loads the page's XAML markup and creates its named elements.
        InitializeComponent();
    }
}
