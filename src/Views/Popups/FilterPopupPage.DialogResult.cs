/*
 * Turns an optional filter popup view model into a pair holding its apply command and a flag
 * saying whether one was found.
 */
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

public partial class FilterPopupPage : BasePopupPage
{
    private static (ICommand command, bool hasItems) MapViewModelToDialogResult(FilterPopupViewModel? viewModel)
    {
        // A null view model gives default, which is (null, false), so callers should check
        // hasItems before using command.
        return viewModel is not null ? (viewModel.ApplyCommand, true) : default;
    }
}
