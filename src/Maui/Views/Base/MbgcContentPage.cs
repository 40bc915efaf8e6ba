using Microsoft.Maui.Devices;
using Dradavex.MyBoardGameCollection.Controls;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Maui.Views.Base;

/// <summary>
/// Content page that works with the ViewModelBase and sets the BindingContext to the view model
/// Should always be used with the ViewModelBase unless it's a content page without navigation
/// </summary>
/// <typeparam name="TViewModel"></typeparam>
public class MbgcContentPage<TViewModel> : BaseContentPage where TViewModel : ViewModelBase
{
    protected TViewModel ViewModel { get; private set; }

    #region Constructors

    public MbgcContentPage()
    {
        // The view model comes from the service container, so each page gets whatever instance the
        // container is registered to hand out, and it serves as both ViewModel and BindingContext.
        BindingContext = ViewModel = ServiceHelper.GetViewModel<TViewModel>();
    }
		
    #endregion

    #region Overridden Methods

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Android shows the floating button instead of toolbar items, and other platforms hide it and
    /// use toolbar glyph items.
    /// </summary>
    protected void AddToolbarItemsForList(FloatingActionButtonView fab, System.Windows.Input.ICommand refreshCommand, System.Windows.Input.ICommand addCommand)
    {
        if (DeviceInfo.Platform == DevicePlatform.Android)
        {
            fab.IsVisible = true;
        }
        else
        {
            // iOS gets only the add item and no refresh item, while every other non-Android
            // platform gets both.
            if (DeviceInfo.Platform != DevicePlatform.iOS)
                ToolbarItems.Add(new GlyphToolbarItem(AppResources.Refresh, "\uF450", refreshCommand));
            ToolbarItems.Add(new GlyphToolbarItem(AppResources.Add, "\uF415", addCommand));
            fab.IsVisible = false;
        }
    }
    #endregion
}
