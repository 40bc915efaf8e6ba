/*
 * Shows a paged list of Reddit posts for a board game name received on navigation, fetched through
 * BoardGameAtlasHelper. OnNavigatedTo stores the name and loads page 1. The next and previous
 * commands reload with the page number one higher or lower. Each load replaces RedditPosts with a
 * fresh object marked as loading. Selecting a post opens its Url in the browser. The translate
 * command sends the titles and bodies of the current page to a web translator.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Controls.UserDialogs.Maui;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Maui;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameAtlas;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameAtlas.Objects;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class RedditPostsPopupViewModel(INavigationService navigationService, IUserDialogs userDialogs) :
    ViewModelBase(navigationService, null, userDialogs)
{
    /// <summary>
    /// Page size sent to the service with every page request.
    /// </summary>
    private const int MaxResults = 50;

    /// <summary>
    /// Set once in OnNavigatedTo and reused by every later page load.
    /// </summary>
    private string _name;

    public RedditPostForDetail RedditPosts
    {
        get => this.GetValue<RedditPostForDetail>();
        set => this.SetValue(value);
    }

    #region Command Stuff

    public ICommand ItemSelectedCommand
    {
        get => this.GetCommand<object>(async o => await SelectedItemChanged((RedditPost)o));
    }

    public ICommand LoadNextCommand
    {
        get => GetCommand(async () => { await LoadNext(); });
    }

    public ICommand LoadPreviousCommand
    {
        get => GetCommand(async () => { await LoadPrevious(); });
    }

    public ICommand TranslateCommand => GetCommand(Translate);

    #endregion

    #region Overrides of ViewModelBase

    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        _name = GetParameterValue<string>(parameters, "name", null);

        // An empty string is rejected the same way as a missing "name" parameter, so Load never
        // runs without a name.
        if (string.IsNullOrEmpty(_name))
            throw new InvalidDataException("Can't load reddit posts. Name == null");

        await Load();
    }

    #endregion

    #region Private Methods

    private async Task SelectedItemChanged(RedditPost item)
    {
        await Helper.OpenBrowser(item.Url);
    }
    
    private async Task LoadPrevious()
    {
        // With no earlier page, the list is emptied instead of issuing a request.
        if (!RedditPosts.HasPrevious)
        {
            RedditPosts.Items = null;
            return;
        }

        // For example, from page 3 this loads page 2, and Load then sets HasPrevious to true
        // because 2 > 1.
        await Load(RedditPosts.PageNumber - 1);
    }

    private async Task LoadNext()
    {
        if (!RedditPosts.HasNext)
        {
            RedditPosts.Items = null;
            return;
        }

        await Load(RedditPosts.PageNumber + 1);
    }

    private async Task Load(int currentPage = 1)
    {
        // A new instance replaces the old one, so the previous page's items disappear from the
        // view while the request runs, and HasNext starts out true.
        RedditPosts = new RedditPostForDetail { IsLoading = true, HasNext = true };

        try
        {
            var results = await BoardGameAtlasHelper.GetRedditPostsByGameName(_name, currentPage, MaxResults);
            
            if (results != null)
            {   
                RedditPosts.PageNumber = currentPage;
                // HasNext is set to true after every non-null result, so LoadNext always requests
                // a further page after a successful load.
                RedditPosts.HasNext = true;
                // Page 1 gives false and any later page gives true.
                RedditPosts.HasPrevious = currentPage > 1;
                RedditPosts.Items = results;
            }
            else
                await ShowInfoPopupAsync("Unexpected Error", "No results.");
        }
        finally
        {
            // Runs even when the service call throws, so the loading flag is cleared before the
            // exception propagates.
            if (RedditPosts != null)
                RedditPosts.IsLoading = false;
        }
    }

    private void Translate()
    {
        // Nothing to translate until a page has loaded.
        if (RedditPosts?.Items == null)
            return;
        
        var stringBuilder = new StringBuilder();
    
        foreach (var i in RedditPosts.Items)
        {
            if (i == null)
                continue;
        
            // Each post adds a title line, a body line and a blank separator line, and null
            // entries are skipped.
            stringBuilder.AppendLine($"{i.Title} ");
            stringBuilder.AppendLine($"{i.Body}");
            stringBuilder.AppendLine();
        }

        // The translation is started without waiting for it to finish.
        Helper.OpenWebTranslate(stringBuilder.ToString()).ConfigureAwait(false);
    }

    #endregion
}
