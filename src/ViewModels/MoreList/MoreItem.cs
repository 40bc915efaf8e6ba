/*
 * Entry of the More list: an icon, title, description and command, all plain properties settable
 * only inside the assembly.
 */
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels.MoreList
{
    public class MoreItem : ForListModel
    {
        public string IconName { get; internal set; }
        public ICommand Command { get; internal set; }
        public string Title { get; internal set; }
        public string Description { get; internal set; }
    }
}
