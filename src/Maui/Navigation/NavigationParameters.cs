namespace Dradavex.MyBoardGameCollection.Maui.Navigation
{
    /// <summary>
    /// Navigation parameters in a dictionary object for passing to pages and popup pages
    /// </summary>
    public class NavigationParameters : INavigationParameters
    {

    }
}
