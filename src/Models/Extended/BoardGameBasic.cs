/*
 * Unmapped flat shape that pairs a board game's id and name with the name and id of its
 * collection.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Dradavex.MyBoardGameCollection.Models.Extended
{
    [NotMapped]
    public class BoardGameBasic
    {
        public string? Id { get; set; }
        public string? BoardGameName { get; set; }
        public string? CollectionName { get; set; }
        public string? CollectionId { get; set; }
    }
}
