/*
 * Code-behind for a popup page that builds its XAML layout, then binds it to a view model obtained
 * from the service helper.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

public partial class RedditPostsPopupPage : BasePopupPage
{
    public RedditPostsPopupPage()
    {
        InitializeComponent();
        BindingContext = ServiceHelper.GetViewModel<RedditPostsPopupViewModel>();
    }
}
