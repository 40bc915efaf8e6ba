/*
 * Unmapped flat shape with a game's name, published year and cloud id as text, plus a background
 * colour in hex.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Dradavex.MyBoardGameCollection.Models.Extended
{
    [NotMapped]
    public class BoardGameBasicWithCollectionColor
    {
        public string? Name { get; set; }
        public string? BackgroundColorAsHex { get; set; }
        public int PublishedYear { get; set; }
        public string? CloudId { get; set; }
    }
}
