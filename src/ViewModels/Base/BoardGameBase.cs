/*
 * Shared list-item base for board games; Name and Year are plain properties, while Background and
 * IsOwned go through the base value store.
 */
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;
using MColor = Microsoft.Maui.Graphics.Color;

namespace Dradavex.MyBoardGameCollection.ViewModels.Base
{
    public class BoardGameBase : ForListModel
    {
        public string Name { get; set; }
        public string Year { get; set; }
        /// <summary>
        /// Not a separate field: reading or writing CloudId reads or writes the inherited Id.
        /// </summary>
        public string CloudId { get { return Id; } set { Id = value; } }
        public MColor Background
        {
            get { return GetValue<MColor>(); }
            set { SetValue(value); }
        }
        public bool IsOwned
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }
    }
}
