/*
 * Form state for a media entry of a board game. IsNew is true while Id is null or empty. Source
 * holds a Media model and can be set only inside the assembly.
 */
using Dradavex.MyBoardGameCollection.Models.Enumerations;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.MediaEdit
{
    public class MediaForEdit : ModelBase
    {
        public bool IsNew => string.IsNullOrEmpty(Id);
        /// <summary>
        /// Also raises IsNew, because IsNew is computed from Id and has no store of its own;
        /// without this, a binding to IsNew would not update.
        /// </summary>
        public string Id { get => GetValue<string>(); set { SetValue(value); RaisePropertyChanged(nameof(IsNew)); } }
        public string Name { get => GetValue<string>(); set => SetValue(value); }
        public string Url { get => GetValue<string>(); set => SetValue(value); }

        public string BoardGameId { get => GetValue<string>(); set => SetValue(value); }

        public MediaTypes Type { get => GetValue<MediaTypes>(); set => SetValue(value); }

        public bool IsCustom { get => GetValue<bool>(); set => SetValue(value); }


        public Media Source { get; internal set; }
    }
}
