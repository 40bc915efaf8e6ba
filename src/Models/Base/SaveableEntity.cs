/*
 * Adds creation and update timestamps to the keyed entity base.
 */
using System;

namespace Dradavex.MyBoardGameCollection.Models.Base;

public class SaveableEntity : Entity
{
    public DateTime CreatedOn { get; set; }
    public DateTime UpdatedOn { get; set; }
}
