/*
 * Read-only display of a player's result in a play session, with plain properties and an
 * OnSelectedItemCommand assigned from outside.
 */
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.PlaySessionObjects
{
    public class PlaySessionPlayerForList : ModelBase
    {
        public string Id { get; set; }
        public string Score { get; set; }
        public bool HasWon { get; set; }
        public string Notes { get; set; }
        public string ColorName { get; set; }
        public string PlayerId { get; set; }
        public string PlayerName { get; set; }

        public ICommand OnSelectedItemCommand { get; set; }
    }
}
