/*
 * Holds the criteria for a board game search: a free-text Query plus advanced filters for
 * mechanics, categories, game types, players, weight, age, playtime range and published year, most
 * kept as text so empty means unset. Each filter setter stores its value and raises change for
 * HasSearch and HasAdvancedSearch, so bound controls refresh without a separate trigger; the three
 * array setters also refresh their joined-name strings. Clear and ClearAllButQuery reset filters
 * to exactly the unset state that HasAdvancedSearch treats as empty.
 */
using System.Collections.Generic;
using System.Linq;
using Dradavex.MyBoardGameCollection.Models.System;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.BoardGamesSearch
{
    public class SearchOptions : ModelBase
    {
        /// <summary>
        /// Both playtimes start at the first Playtimes entry, 0 minutes, which HasAdvancedSearch
        /// counts as no playtime filter.
        /// </summary>
        public SearchOptions()
        {
            MinPlaytime = Playtimes.First();
            MaxPlaytime = Playtimes.First();
        }

        /// <summary>
        /// Set from outside and never read by HasAdvancedSearch, which looks only at the filter
        /// values.
        /// </summary>
        public bool IsAdvancedSearch { get; set; }

        /// <summary>
        /// Only HasSearch is raised, since Query plays no part in HasAdvancedSearch.
        /// </summary>
        public string Query
        {
            get { return GetValue<string>(); }
            set { SetValue(value); RaisePropertyChanged(nameof(HasSearch)); }
        }

        public Mechanic[] Mechanics
        {
            get { return GetValue<Mechanic[]>(); }
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasSearch));
                RaisePropertyChanged(nameof(HasAdvancedSearch));
                RaisePropertyChanged(nameof(MechanicsAsString));
            }
        }

        /// <summary>
        /// Recomputed on each read by joining each mechanic's Name through Helper.JoinForRead; the
        /// Mechanics setter raises change for it.
        /// </summary>
        public string MechanicsAsString => Helper.JoinForRead(Mechanics, x => x.Name);

        public Category[] Categories
        {
            get { return GetValue<Category[]>(); }
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasSearch));
                RaisePropertyChanged(nameof(HasAdvancedSearch));
                RaisePropertyChanged(nameof(CategoriesAsString));
            }
        }

        public string CategoriesAsString => Helper.JoinForRead(Categories, x => x.Name);

        public GameType[] Types
        {
            get { return GetValue<GameType[]>(); }
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasSearch));
                RaisePropertyChanged(nameof(HasAdvancedSearch));
                RaisePropertyChanged(nameof(TypesAsString));
            }
        }

        public string TypesAsString => Helper.JoinForRead(Types, x => x.Name);

        /// <summary>
        /// Any non-empty text counts as a filter, even a blank: MinPlayersAsString " " is not null
        /// or empty, so HasAdvancedSearch becomes true.
        /// </summary>
        public string MinPlayersAsString
        {
            get { return GetValue<string>(); }
            set { SetValue(value); RaisePropertyChanged(nameof(HasSearch)); RaisePropertyChanged(nameof(HasAdvancedSearch)); }
        }

        public string MaxPlayersAsString
        {
            get { return GetValue<string>(); }
            set { SetValue(value); RaisePropertyChanged(nameof(HasSearch)); RaisePropertyChanged(nameof(HasAdvancedSearch)); }
        }

        public string MinWeightAsString
        {
            get { return GetValue<string>(); }
            set { SetValue(value); RaisePropertyChanged(nameof(HasSearch)); RaisePropertyChanged(nameof(HasAdvancedSearch)); }
        }

        public string MaxWeightAsString
        {
            get { return GetValue<string>(); }
            set { SetValue(value); RaisePropertyChanged(nameof(HasSearch)); RaisePropertyChanged(nameof(HasAdvancedSearch)); }
        }

        public string MinAgeAsString
        {
            get { return GetValue<string>(); }
            set { SetValue(value); RaisePropertyChanged(nameof(HasSearch)); RaisePropertyChanged(nameof(HasAdvancedSearch)); }
        }

        /// <summary>
        /// Judged by Minutes alone: only a value above 0 counts as a filter, so the 0-minute entry
        /// means unset.
        /// </summary>
        public Playtime MinPlaytime
        {
            get { return GetValue<Playtime>(); }
            set { SetValue(value); RaisePropertyChanged(nameof(HasSearch)); RaisePropertyChanged(nameof(HasAdvancedSearch)); }
        }

        public Playtime MaxPlaytime
        {
            get { return GetValue<Playtime>(); }
            set { SetValue(value); RaisePropertyChanged(nameof(HasSearch)); RaisePropertyChanged(nameof(HasAdvancedSearch)); }
        }

        public string PublishedYearAsString
        {
            get { return GetValue<string>(); }
            set { SetValue(value); RaisePropertyChanged(nameof(HasSearch)); RaisePropertyChanged(nameof(HasAdvancedSearch)); }
        }

        /// <summary>
        /// Starts at 1, raises no change and is left untouched by Clear and ClearAllButQuery.
        /// </summary>
        public int Page { get; set; } = 1;

        /// <summary>
        /// True when Query has text or any advanced filter is set; a query of "" counts as empty.
        /// </summary>
        public bool HasSearch => !string.IsNullOrEmpty(Query) || HasAdvancedSearch;

        /// <summary>
        /// Returns at the first set filter; null and empty arrays both count as unset. Example:
        /// Mechanics is an empty array, MinPlaytime 0 and MaxPlaytime 90, so the array checks fail
        /// and the playtime check returns true.
        /// </summary>
        public bool HasAdvancedSearch
        {
            get
            {
                if (Mechanics != null && Mechanics.Length > 0) return true;
                if (Categories != null && Categories.Length > 0) return true;
                if (Types != null && Types.Length > 0) return true;
                if (!string.IsNullOrEmpty(MinPlayersAsString) || !string.IsNullOrEmpty(MaxPlayersAsString)) return true;
                if (!string.IsNullOrEmpty(MinAgeAsString)) return true;
                if (MinPlaytime.Minutes > 0 || MaxPlaytime.Minutes > 0) return true;
                if (!string.IsNullOrEmpty(MinWeightAsString) || !string.IsNullOrEmpty(MaxWeightAsString)) return true;
                if (!string.IsNullOrEmpty(PublishedYearAsString)) return true;
                return false;
            }
        }

        /// <summary>
        /// Assigns empty arrays rather than null and goes through each setter, so every dependent
        /// flag and joined string is raised; afterwards HasSearch depends on Query alone.
        /// IsAdvancedSearch and Page are not reset.
        /// </summary>
        public void ClearAllButQuery()
        {
            Mechanics = new Mechanic[0];
            Categories = new Category[0];
            Types = new GameType[0];
            MinPlayersAsString = null;
            MaxPlayersAsString = null;
            MinAgeAsString = null;
            PublishedYearAsString = null;
            MinPlaytime = Playtimes.First();
            MaxPlaytime = Playtimes.First();
            MinWeightAsString = null;
            MaxWeightAsString = null;
        }

        /// <summary>
        /// Clears Query first, then the filters, so HasSearch ends up false.
        /// </summary>
        public void Clear()
        {
            Query = null;
            ClearAllButQuery();
        }

        /// <summary>
        /// Choice list for the playtime pickers, in ascending minutes from 0 to 360; the first
        /// entry, 0 minutes with a blank name, is the unset value. It is a static field, so all
        /// instances share one list.
        /// </summary>
        public static List<Playtime> Playtimes = new List<Playtime>
        {
            new Playtime{Minutes=0,Name=" "},
            new Playtime { Minutes = 15, Name = "15 minutes" },
            new Playtime { Minutes = 30, Name = "30 minutes" },
            new Playtime { Minutes = 45, Name = "45 minutes" },
            new Playtime { Minutes = 60, Name = "60 minutes" },
            new Playtime { Minutes = 90, Name = "1.5 hours"},
            new Playtime { Minutes = 120, Name = "2 hours"},
            new Playtime { Minutes = 150, Name = "2.5 hours"},
            new Playtime { Minutes = 180, Name = "3 hours"},
            new Playtime { Minutes = 210, Name = "3.5 hours"},
            new Playtime { Minutes = 240, Name = "4 hours" },
            new Playtime { Minutes = 300, Name = "5 hours" },
            new Playtime { Minutes = 360, Name = "6+ hours" }
        };

        /// <summary>
        /// A struct, so assigning Playtimes.First() copies the entry and changes to MinPlaytime or
        /// MaxPlaytime do not touch the shared list.
        /// </summary>
        public struct Playtime
        {
            public int Minutes { get; set; }
            public string Name { get; set; }
        }
    }
}
