/*
 * Adds nothing to the timestamped base; Complexity, Currency and CloudSystemEntity derive from it.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Dradavex.MyBoardGameCollection.Models.Base;

public class SystemEntity : SaveableEntity
{

}
