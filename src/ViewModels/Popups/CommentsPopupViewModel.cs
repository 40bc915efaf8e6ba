/*
 * Shows one page of comments for a game, fetched from a cloud service, and lets the user page
 * through them or send them to a web translator. OnNavigatedTo reads the "cloudid" parameter into
 * _cloudId, which every later page load reuses, so it must run before either paging command. Each
 * load replaces Comments with a fresh object flagged as loading and fills it from the service
 * result. Its finally block then clears the flag and raises change notices for the two button
 * properties, which are computed from Comments and would not refresh on their own.
 */
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.CloudService;
using Dradavex.MyBoardGameCollection.CloudService.BoardGameGeek;
using Dradavex.MyBoardGameCollection.CloudService.Objects;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Mappers;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups;

public class CommentsPopupViewModel : ViewModelBase
{
    /// <summary>
    /// Page size sent with every request, so each page asks for up to 50 comments.
    /// </summary>
    private const int CommentMaxResults = 50;

    private readonly ICloudService _cloudService;

    public CommentForDetail Comments
    {
        get => GetValue<CommentForDetail>();
        set => SetValue(value);
    }

    public ICommand LoadNextCommentsCommand => GetCommand(async () => { await LoadCommentsNext(); }, "LoadNextCommentsCommand");

    public ICommand LoadPreviousCommentsCommand => GetCommand(async () => { await LoadCommentsPrevious(); }, "LoadPreviousCommentsCommand");

    public ICommand TranslateCommand => GetCommand(Translate, "TranslateCommand");

    public ICommand ClosePopupCommand => GetCommand(async () => { await NavigationService.GoBackAsync(); }, "ClosePopupCommand");

    /// <summary>
    /// Both buttons stay hidden while a load runs, because IsLoading stays true until the finally
    /// block of LoadComments; a null Comments fails the pattern and hides them too.
    /// </summary>
    public bool ShowPreviousButton => Comments is { IsLoading: false } && (Comments?.HasPrevious ?? false);
    public bool ShowNextButton => Comments is { IsLoading: false } && (Comments?.HasNext ?? false);

    /// <summary>
    /// Set once per navigation from the "cloudid" parameter and sent with each page request.
    /// </summary>
    private string _cloudId;

    /// <summary>
    /// Builds one text block with a line "user (rating): text" per comment plus a blank line, and
    /// drops the rating when it reads "n/a" in any letter case. For example, user Ann with rating 8
    /// and text Fun gives "Ann (8): Fun" and then an empty line.
    /// </summary>
    private void Translate()
    {
        var sb = new StringBuilder();

        foreach (var comment in this.Comments.Items)
        {
            if (string.Equals(comment.Rating, "n/a", System.StringComparison.OrdinalIgnoreCase))
                sb.Append($"{comment.UserName}: ");
            else
                sb.Append($"{comment.UserName} ({comment.Rating}): ");

            sb.AppendLine($"{comment.Text}");

            sb.AppendLine();
        }

        Helper.OpenWebTranslate(sb.ToString()).ConfigureAwait(false);
    }

    public CommentsPopupViewModel(INavigationService navigationService, BoardGameGeekCloudService cloudService) : base(navigationService)
    {
        _cloudService = cloudService;
    }

    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        // A missing or empty id throws, so no load starts without a target.
        _cloudId = GetParameterValue<string>(parameters, "cloudid");

        if (string.IsNullOrEmpty(_cloudId))
            throw new InvalidDataException("Can't load comments. Cloudid == null");

        await LoadComments();
    }

    private async Task LoadCommentsPrevious()
    {
        // From page 3 this loads page 2; HasPrevious is true only above page 1, as LoadComments
        // sets it.
        if (!Comments.HasPrevious)
            this.Comments.Items = null;
        else
            await LoadComments(Comments.PageNumber - 1);
    }

    private async Task LoadCommentsNext()
    {
        // HasNext mirrors the service's HasMore flag, so from page 2 with more results this loads
        // page 3.
        if (!Comments.HasNext)
            this.Comments.Items = null;
        else
            await LoadComments(Comments.PageNumber + 1);
    }

    private async Task LoadComments(int currentPage = 1)
    {
        // A fresh object drops the previous page's data before the request returns; HasNext starts
        // true until the result says otherwise.
        Comments = new CommentForDetail { IsLoading = true, HasNext = true };

        try
        {
            var result = await this._cloudService.GetCommentsAsync(_cloudId, currentPage, CommentMaxResults);

            if (result.IsSuccess)
            {
                // Page number and flags come from the result, not from the requested page.
                Comments.PageNumber = result.PageNumber;
                Comments.HasNext = result.HasMore;
                Comments.HasPrevious = result.PageNumber > 1;
                Comments.Items = result.Items.MapToEnumerable<BoardGameCommentToListConverter, CommentResultItem, CommentForList>();
            }
            else
            {
                // On failure Comments keeps its starting flags and has no items, and the user sees
                // the service message, or an empty text when it is null.
                await ShowInfoPopupAsync("Unexpected Error", result.ErrorMessage ?? "");
            }
        }
        finally
        {
            // Runs after success, failure or exception, so the buttons are never left hidden once
            // a load ends.
            if (Comments != null)
                Comments.IsLoading = false;

            RaisePropertyChanged(nameof(ShowPreviousButton));
            RaisePropertyChanged(nameof(ShowNextButton));
        }
    }
}
