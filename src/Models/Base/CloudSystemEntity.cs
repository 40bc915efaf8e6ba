/*
 * Adds an integer CloudId to the system entity base, next to the inherited string Id.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Dradavex.MyBoardGameCollection.Models.Base;

public class CloudSystemEntity : SystemEntity
{
    public int CloudId { get; set; }
}
