/*
 * Form state for adding or editing a play session. PlayedOn is the only stored date-time;
 * PlayedOnDate and PlayedOnTime read parts of it, and setting either one rebuilds PlayedOn from
 * both parts. Choosing a BoardGame or Location copies its Id and Name into the matching
 * properties. Typing a location name that differs from the selected location's name clears
 * LocationId. IsNew depends on Id being null or empty.
 */
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.PlaySessionObjects;

namespace Dradavex.MyBoardGameCollection.ViewModels.PlaySessionList
{
    public class PlaySessionForEdit : ModelBase
    {
        #region Properties

        public bool IsNew => string.IsNullOrEmpty(Id);
        public string Id { get; set; }
        public DateTime? PlayedOn { get => GetValue<DateTime?>(); set => SetValue(value); }
        /// <summary>
        /// Setting the date keeps the current time of day; if PlayedOn is null, the time falls back
        /// to midnight.
        /// </summary>
        public DateTime? PlayedOnDate { get => PlayedOn?.Date; set => SetDateTime(value, PlayedOnTime); }
        /// <summary>
        /// Setting the time keeps the current date; if PlayedOn is null, the date falls back to
        /// DateTime.MinValue's date.
        /// </summary>
        public TimeSpan? PlayedOnTime { get => PlayedOn?.TimeOfDay; set => SetDateTime(PlayedOnDate, value); }
        public int MinutesPlayed { get => GetValue<int>(); set => SetValue(value); }

        public int NumberOfPlays { get => GetValue<int>(); set => SetValue(value); }
        public string LocationId { get => GetValue<string>(); set => SetValue(value); }
        public string LocationName
        {
            get => GetValue<string>();
            set
            {
                SetValue(value);
                // Text with no selected location, or text that differs from its name, counts as a
                // free-typed place, so it is no longer linked to an id.
                if (SelectedLocation == null || !string.Equals(SelectedLocation.Name, value))
                {
                    LocationId = null;
                }
            }
        }

        public string BoardGameName { get => GetValue<string>(); set => SetValue(value); }

        public string BoardGameId { get => GetValue<string>(); set => SetValue(value); }

        public string Notes { get => GetValue<string>(); set => SetValue(value); }

        public bool HasFinished { get => GetValue<bool>(); set => SetValue(value); }

        #endregion

        #region Models

        public PlaySession Source { get; internal set; }

        /// <summary>
        /// A null date becomes year 1, January 1, and a null time becomes zero. Milliseconds are
        /// dropped, so date D with time 14:30:45.500 yields D at 14:30:45.
        /// </summary>
        private void SetDateTime(DateTime? date, TimeSpan? time)
        {
            var d = date ?? DateTime.MinValue;
            var t = time ?? TimeSpan.Zero;
            PlayedOn = new DateTime(d.Year, d.Month, d.Day, t.Hours, t.Minutes, t.Seconds);
        }
        #endregion

        #region Selected

        public BoardGame SelectedBoardGame
        {
            get => GetValue<BoardGame>();
            set
            {
                // Stored first, though the matching Id and Name are copied only when they differ
                // from the current values.
                SetValue(value);
                // A null selection clears both BoardGameId and BoardGameName.
                if (!string.Equals(value?.Id, BoardGameId))
                {
                    BoardGameId = value?.Id;
                }

                if (!string.Equals(value?.Name, BoardGameName))
                {
                    BoardGameName = value?.Name;
                }
            }
        }

        public Location SelectedLocation
        {
            get => GetValue<Location>();
            set
            {
                // Stored before the id and name so that the LocationName setter sees the new
                // selection and does not clear the LocationId just assigned.
                SetValue(value);
                if (!string.Equals(value?.Id, LocationId))
                {
                    LocationId = value?.Id;
                }

                if (!string.Equals(value?.Name, LocationName))
                {
                    LocationName = value?.Name;
                }
            }
        }

        #endregion

        #region Players

        public System.Collections.ObjectModel.ObservableCollection<PlaySessionPlayerForEdit> PlaySessionPlayers
        {
            get => GetValue<System.Collections.ObjectModel.ObservableCollection<PlaySessionPlayerForEdit>>();
            set => SetValue(value);
        }

        #endregion
    }
}
