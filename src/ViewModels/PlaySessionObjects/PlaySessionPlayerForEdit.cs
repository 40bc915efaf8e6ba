/*
 * Editable player entry of a play session. Only SelectedPlayerName and SelectedPlayer use the
 * value store; the rest are plain properties. Choosing a Person copies its Id and Name, while
 * typing a different name unlinks the player.
 */
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.PlaySessionObjects
{
    public class PlaySessionPlayerForEdit : ModelBase
    {
        public bool IsNew => string.IsNullOrEmpty(Id);
        public string Id { get; set; }
        public string Score { get; set; }
        public bool HasWon { get; set; }
        public string Notes { get; set; }

        public string ColorName { get; set; }

        public string PlayerId { get; set; }

        public string PlayerName { get; set; }

        public string SelectedPlayerName
        {
            get => GetValue<string>();
            set
            {
                // Edits that change only case keep PlayerId: typing "abc" when PlayerName is "ABC"
                // updates only the stored text. Any other change clears PlayerId and makes the
                // typed text the name.
                if (!string.Equals(value, PlayerName, System.StringComparison.OrdinalIgnoreCase))
                {
                    PlayerId = null;
                    PlayerName = value;
                }
                SetValue(value);
            }
        }
        public Person SelectedPlayer
        {
            get => GetValue<Person>();
            set
            {
                SetValue(value);
                // A null person clears both PlayerId and PlayerName.
                PlayerId = value?.Id;
                PlayerName = value?.Name;
            }
        }
    }
}
