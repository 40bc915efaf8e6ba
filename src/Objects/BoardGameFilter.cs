/*
 * Holds the criteria for filtering a board game collection as bindable properties stored through
 * ModelBase's GetValue and SetValue. Every setter raises change notifications for the derived
 * HasFilter and HasAdvancedFilter flags, and the list setters also raise them for their
 * joined-name strings, so bound views refresh without extra calls. Name counts only toward
 * HasFilter. The other criteria make up the advanced filter, which Clear resets while keeping Name
 * and Collection. IsEqual, Clone and ToString let callers detect changes, copy the filter and show
 * a summary of the active criteria.
 */
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.Models.System;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels.CollectionList;

namespace Dradavex.MyBoardGameCollection.Objects
{
    public class BoardGameFilter: ModelBase
    {
        public CollectionForList Collection
        {
            get => GetValue<CollectionForList>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
            }
        }

        /// <summary>
        /// Raises only HasFilter, because a name search alone is not an advanced filter.
        /// </summary>
        public string Name
        {
            get => GetValue<string>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
            }
        }

        /// <summary>
        /// Kept as the text the user entered. A null or empty value means the criterion is unset.
        /// </summary>
        public string NumberOfPlayers
        {
            get => GetValue<string>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
            }
        }

        /// <summary>
        /// Only changes how ToString describes NumberOfPlayers (it adds "(=)"). On its own it does
        /// not make HasAdvancedFilter true.
        /// </summary>
        public bool UseNumberOfPlayersExact
        {
            get => GetValue<bool>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
            }
        }

        public string PlaytimeInMinutes
        {
            get => GetValue<string>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
            }
        }

        public string AgeRating
        {
            get => GetValue<string>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
            }
        }

        public string ReleaseYear
        {
            get => GetValue<string>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
            }
        }

        /// <summary>
        /// Tri-state: null means no restriction, and true or false keeps only one side. ToString
        /// shows these as OnlyCoop and OnlyNonCoop.
        /// </summary>
        public bool? IsCoop
        {
            get => GetValue<bool?>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
            }
        }

        /// <summary>
        /// A plain boolean, so false is the unset state here and in OnlyLoaned.
        /// </summary>
        public bool HideExpansions
        {
            get => GetValue<bool>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
            }
        }
        
        public bool OnlyLoaned
        {
            get => GetValue<bool>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
            }
        }

        /// <summary>
        /// Same tri-state rule as IsCoop: true is summarised as OnlyFavorites, false as
        /// OnlyNonFavorites.
        /// </summary>
        public bool? IsFavorite
        {
            get => GetValue<bool?>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
            }
        }

        /// <summary>
        /// Same tri-state rule: true is summarised as OnlyDigital, false as OnlyNonDigital.
        /// </summary>
        public bool? IsDigital
        {
            get => GetValue<bool?>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
            }
        }

        /// <summary>
        /// The setter also refreshes TagsAsString. An empty array counts as unset, the same as
        /// null, in HasAdvancedFilter.
        /// </summary>
        public Tag[] Tags
        {
            get => GetValue<Tag[]>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
                RaisePropertyChanged(nameof(TagsAsString));
            }
        }

        public Mechanic[] Mechanics
        {
            get => GetValue<Mechanic[]>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
                RaisePropertyChanged(nameof(MechanicsAsString));
            }
        }
        
        public Category[] Categories
        {
            get => GetValue<Category[]>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
                RaisePropertyChanged(nameof(CategoriesAsString));
            }
        }

        /// <summary>
        /// Weights are kept as text, and only ToString parses them, as whole numbers.
        /// </summary>
        public string MinWeightAsString
        {
            get => GetValue<string>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
            }
        }

        public string MaxWeightAsString
        {
            get => GetValue<string>();
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(HasFilter));
                RaisePropertyChanged(nameof(HasAdvancedFilter));
            }
        }

        /// <summary>
        /// Joins the tag names with Helper.Join. Returns null, not an empty string, when Tags is
        /// null.
        /// </summary>
        public string TagsAsString
        {
            get
            {
                if (Tags != null)
                    return Helper.Join(Tags.Select(x => x.Name).ToList());

                return null;
            }
        }

        public string MechanicsAsString
        {
            get
            {
                if (Mechanics != null)
                    return Helper.Join(Mechanics.Select(x => x.Name).ToList());

                return null;
            }
        }

        public string CategoriesAsString
        {
            get
            {
                if (Categories != null)
                    return Helper.Join(Categories.Select(x => x.Name).ToList());

                return null;
            }
        }

        /// <summary>
        /// Returns true at the first criterion that is set. Strings count when non-empty,
        /// tri-states when not null, booleans when true, and arrays when they hold at least one
        /// item. UseNumberOfPlayersExact, Name and Collection are not checked.
        /// </summary>
        public bool HasAdvancedFilter
        {
            get
            {
                if (!string.IsNullOrEmpty(NumberOfPlayers))
                    return true;

                if (!string.IsNullOrEmpty(PlaytimeInMinutes))
                    return true;

                if (!string.IsNullOrEmpty(AgeRating))
                    return true;

                if (!string.IsNullOrEmpty(ReleaseYear))
                    return true;

                if (IsCoop != null)
                    return true;

                if (IsFavorite != null)
                    return true;

                if (HideExpansions)
                    return true;

                if (OnlyLoaned)
                    return true;

                if (IsDigital != null)
                    return true;

                if (Tags != null && Tags.Any())
                    return true;

                if (Mechanics != null && Mechanics.Any())
                    return true;

                if (Categories != null && Categories.Any())
                    return true;

                if (!string.IsNullOrEmpty(MinWeightAsString) || !string.IsNullOrEmpty(MaxWeightAsString))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// A non-empty Name is enough; otherwise the result comes from HasAdvancedFilter.
        /// </summary>
        public bool HasFilter
        {
            get
            {
                if (!string.IsNullOrEmpty(Name))
                    return true;

                return HasAdvancedFilter;
            }
        }

        /// <summary>
        /// Returns false for null and at the first criterion that differs. Collection is compared
        /// by Id, so two instances with the same Id match, and a null Collection matches another
        /// null Collection.
        /// </summary>
        public bool IsEqual(BoardGameFilter filter)
        {
            if (filter == null)
                return false;

            if (filter.Collection?.Id != Collection?.Id)
                return false;

            if (filter.Name != Name)
                return false;

            if (filter.UseNumberOfPlayersExact != UseNumberOfPlayersExact)
                return false;

            if (filter.NumberOfPlayers != NumberOfPlayers)
                return false;

            if (filter.AgeRating != AgeRating)
                return false;

            if (filter.PlaytimeInMinutes != PlaytimeInMinutes)
                return false;

            if (filter.IsCoop != IsCoop)
                return false;

            if (filter.IsFavorite != IsFavorite)
                return false;

            if (filter.HideExpansions != HideExpansions)
                return false;

            if (filter.OnlyLoaned != OnlyLoaned)
                return false;

            if (filter.IsDigital != IsDigital)
                return false;

            if (filter.ReleaseYear != ReleaseYear)
                return false;

            // Null and empty arrays are treated alike. Arrays of equal length are compared by Id
            // position by position, so [A,B] against [B,A] returns false. Reading Tags.Length in
            // the loop is safe, because this branch needs a non-empty compareTags, and that means
            // Tags itself is not null.
            var compareTags = Tags ?? Array.Empty<Tag>();
            var withTags = filter.Tags ?? Array.Empty<Tag>();
            if (compareTags.Length == withTags.Length && compareTags.Length > 0)
            {
                for (var index = 0; index < Tags.Length; index++)
                {
                    if (compareTags[index].Id != withTags[index].Id)
                        return false;
                }
            }
            else if (compareTags.Length != withTags.Length)
                return false;

            // Same order-sensitive Id comparison as for tags, with null treated as empty.
            var compareMechanics = Mechanics ?? Array.Empty<Mechanic>();
            var withMechanics = filter.Mechanics ?? Array.Empty<Mechanic>();
            if (compareMechanics.Length == withMechanics.Length && compareMechanics.Length != 0)
            {
                for (var index = 0; index < Mechanics.Length; index++)
                {
                    if (compareMechanics[index].Id != withMechanics[index].Id)
                        return false;
                }
            }
            else if (compareMechanics.Length != withMechanics.Length)
                return false;

            // Categories follow the same rule; a null list on one side equals an empty list on the
            // other.
            var compareCategory = Categories ?? Array.Empty<Category>();
            var withCategory = filter.Categories ?? Array.Empty<Category>();
            if (compareCategory.Length == withCategory.Length && compareCategory.Length != 0)
            {
                for (var index = 0; index < Categories.Length; index++)
                {
                    if (compareCategory[index].Id != withCategory[index].Id)
                        return false;
                }
            }
            else if (compareCategory.Length != withCategory.Length)
                return false;

            // Weights are compared as raw strings, so "2" and "02" count as different.
            if (filter.MinWeightAsString != MinWeightAsString)
                return false;

            if (filter.MaxWeightAsString != MaxWeightAsString)
                return false;

            return true;
        }

        /// <summary>
        /// Builds a new filter from every property, including Name and Collection. Each assignment
        /// goes through the setter, so the new instance raises its own change notifications.
        /// </summary>
        public BoardGameFilter Clone()
        {
            return new BoardGameFilter
        {
            Collection = Collection,
            Name = Name,
            NumberOfPlayers = NumberOfPlayers,
            UseNumberOfPlayersExact = UseNumberOfPlayersExact,
            PlaytimeInMinutes = PlaytimeInMinutes,
            AgeRating = AgeRating,
            ReleaseYear = ReleaseYear,
            Tags = Tags,
            Mechanics = Mechanics,
            Categories = Categories,
            IsCoop = IsCoop,
            IsDigital = IsDigital,
            IsFavorite = IsFavorite,
            HideExpansions = HideExpansions,
            OnlyLoaned = OnlyLoaned,
            MinWeightAsString = MinWeightAsString,
            MaxWeightAsString = MaxWeightAsString,
        };
        }

        /// <summary>
        /// Resets every advanced criterion to its unset value: null, or false for the plain
        /// booleans. Name and Collection are left as they are, so HasAdvancedFilter becomes false
        /// while HasFilter stays true for a name search. Each assignment raises its own
        /// notifications.
        /// </summary>
        public void Clear()
        {
            NumberOfPlayers = null;
            UseNumberOfPlayersExact = false;
            PlaytimeInMinutes = null;
            AgeRating = null;
            ReleaseYear = null;
            IsCoop = null;
            IsFavorite = null;
            HideExpansions = false;
            OnlyLoaned = false;
            IsDigital = null;
            Tags = null;
            Mechanics = null;
            Categories = null;
            MinWeightAsString = null;
            MaxWeightAsString = null;
        }

        /// <summary>
        /// Returns null when no advanced criterion is set; otherwise a comma-separated summary of
        /// each active criterion with localized labels. Name and Collection never appear in it.
        /// </summary>
        public override string ToString()
        {
            if (!HasAdvancedFilter)
                return null;

            var result = new List<string>();

            if (!string.IsNullOrEmpty(NumberOfPlayers))
            {
                // For example, NumberOfPlayers "4" with exact matching gives "4 (=)" followed by
                // the Player_s text.
                if (UseNumberOfPlayersExact)
                {
                    result.Add($"{NumberOfPlayers} (=) {AppResources.Player_s}");
                }
                else
                {
                    result.Add($"{NumberOfPlayers} {AppResources.Player_s}");
                }
            }

            if (!string.IsNullOrEmpty(PlaytimeInMinutes))
                result.Add($"{PlaytimeInMinutes} {AppResources.Minutes}");

            if (!string.IsNullOrEmpty(ReleaseYear))
                result.Add($"{ReleaseYear} {AppResources.ReleasedIn}");

            if (!string.IsNullOrEmpty(AgeRating))
                result.Add($"{AgeRating}+");
            
            // A missing resource string becomes an empty entry in the summary, not a null.
            if (IsCoop != null && !(bool)IsCoop)
                result.Add(AppResources.OnlyNonCoop ?? "");

            if (IsCoop != null && (bool)IsCoop)
                result.Add(AppResources.OnlyCoop ?? "");

            if (IsDigital != null && (bool)IsDigital)
                result.Add(AppResources.OnlyDigital ?? "");

            if (IsDigital != null && !(bool)IsDigital)
                result.Add(AppResources.OnlyNonDigital ?? "");

            if (IsFavorite != null && !(bool)IsFavorite)
                result.Add(AppResources.OnlyNonFavorites ?? "");

            if (HideExpansions)
                result.Add(AppResources.HideExpansions ?? "");

            if (OnlyLoaned)
                result.Add(AppResources.OnlyLoaned ?? "");

            if (IsFavorite != null && (bool)IsFavorite)
                result.Add(AppResources.OnlyFavorites ?? "");

            // Tags, Mechanics and Categories are listed only when non-empty, each after its
            // localized label.
            if (Tags != null && Tags.Length > 0)
                result.Add(AppResources.Tag + " " + TagsAsString);

            if (Mechanics != null && Mechanics.Length > 0)
                result.Add(AppResources.Mechanics + " " + MechanicsAsString);

            if (Categories != null && Categories.Length > 0)
                result.Add(AppResources.Categories + " " + CategoriesAsString);

            // Blank or non-integer weight text, such as "2.5", becomes -1 and counts as absent.
            // Min "2" with max "4" gives "2 < Difficulty < 4". Min "3" with max "3" gives only "3
            // < Difficulty", because max must exceed min. Min "x" with an empty max adds nothing.
            if (!string.IsNullOrEmpty(MinWeightAsString) || !string.IsNullOrEmpty(MaxWeightAsString))
            {
                if (!int.TryParse(MinWeightAsString, out var minWeight))
                    minWeight = -1;

                if (!int.TryParse(MaxWeightAsString, out var maxWeight))
                    maxWeight = -1;

                if (minWeight >= 0 && maxWeight > minWeight)
                    result.Add($"{minWeight} < {AppResources.Difficulty} < {maxWeight}");
                else if (minWeight >= 0)
                    result.Add($"{minWeight} < {AppResources.Difficulty}");
                else if (maxWeight >= 0)
                    result.Add($"{AppResources.Difficulty} < {maxWeight}");
            }

            // Entries keep the order they were added above, so OnlyNonFavorites comes before
            // HideExpansions, while OnlyFavorites comes after OnlyLoaned.
            return string.Join(", ", result);
        }

        /// <summary>
        /// True when either bound has any text, even text that ToString cannot parse.
        /// </summary>
        public bool HasWeight()
        {
            return !string.IsNullOrEmpty(MinWeightAsString) || !string.IsNullOrEmpty(MaxWeightAsString);
        }
    }
}
