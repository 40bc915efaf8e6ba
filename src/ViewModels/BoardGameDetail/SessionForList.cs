/*
 * Display-only record of one play session, with players, date, time, winner and notes already
 * formatted as strings; it raises no change notifications.
 */
namespace Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail
{
    public class SessionForList
    {
        public SessionForList()
        {
        }

        public string PlayersAsString { get; set; }
        public string DateAsString { get; set; }
        public string TimeAsString { get; set; }
        public string WonBy { get; set; }
        public string Notes { get; set; }
    }
}
