/*
 * Id and name pair for one category in a DetailResult.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class DetailCategoryResult
{
    public int Id { get; set; }
    public string Name { get; set; }
}
