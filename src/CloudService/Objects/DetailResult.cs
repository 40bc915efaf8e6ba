/*
 * Full detail reply for one game, carrying its success state through Result. Scalar facts are
 * plain fields, with the year kept as a string and score and weight as doubles. Artists,
 * designers, publishers and similar lists hold plain strings, while categories, mechanics, types
 * and parents come as id and name pairs. No list property has an initializer, so each one stays
 * null until whatever fills the result assigns a list, and readers should allow for that.
 */
using Dradavex.MyBoardGameCollection.CloudService.Objects.Base;

namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class DetailResult : Result
{
    public string CloudId { get; set; }
    public string Name { get; set; }
    public string Year { get; set; }
    public string Description { get; set; }
    public string ImageUrl { get; set; }
    public int MinPlayers { get; set; }
    public int MaxPlayers { get; set; }
    public int MinPlaytime { get; set; }
    public int MaxPlaytime { get; set; }
    public int MinAge { get; set; }
    public List<string> Artists { get; set; }
    public List<string> Awards { get; set; }
    public List<DetailCategoryResult> Categories { get; set; }
    public List<string> Designers { get; set; }
    public List<DetailMechanicResult> Mechanics { get; set; }
    public List<string> Versions { get; set; }
    public List<string> Publishers { get; set; }
    public List<string> Families { get; set; }
    public double Score { get; set; }
    public double Weight { get; set; }
    public List<string> AlternateNames { get; set; }
    public List<string> Expansions { get; set; }
    public int LanguageDependence { get; set; }
    public List<DetailVideoResult> Videos { get; set; }
    public List<ImageResultItem> Images { get; set; }
    public string ThumbUrl { get; set; }
    public List<DetailTypeResult> Types { get; set; }
    public List<DetailParentResult> Parents { get; set; }
}
