/*
 * Id and name pair for one parent entry in a DetailResult.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class DetailParentResult
{
    public int Id { get; set; }
    public string Name { get; set; }
}
