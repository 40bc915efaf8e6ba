/*
 * Display row for a play session. The date, place and players arrive as preformatted strings, and
 * HasNote flags a note without holding its text. UpdateView is a plain Action slot with no
 * behaviour in this class.
 */
using System;
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

namespace Dradavex.MyBoardGameCollection.ViewModels.PlaySessionList
{
    public class PlaySessionForList : ForListModel
    {
        public string PlayedOnAsString { get => GetValue<string>(); set => SetValue(value); }
        public int MinutesPlayed { get => GetValue<int>(); set => SetValue(value); }
        public string PlayedAtAsString { get => GetValue<string>(); set => SetValue(value); }
        public string BoardGameTitle { get => GetValue<string>(); set => SetValue(value); }
        public bool HasNote { get => GetValue<bool>(); set => SetValue(value); }
        public string PlayersAsString { get => GetValue<string>(); set => SetValue(value); }
        public int NumberOfPlays { get => GetValue<int>(); set => SetValue(value); }

        public Action UpdateView { get; set; }
    }
}
