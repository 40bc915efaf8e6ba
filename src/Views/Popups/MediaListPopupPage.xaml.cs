/*
 * Popup page that builds its XAML layout and binds it to a media-list view model obtained through
 * ServiceHelper.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

public partial class MediaListPopupPage : BasePopupPage
{
    public MediaListPopupPage()
    {
        InitializeComponent();
        // Child elements created by InitializeComponent inherit this binding context.
        this.BindingContext = ServiceHelper.GetViewModel<MediaListPopupViewModel>();
    }
}
