/*
 * Id and name pair for one game type in a DetailResult.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class DetailTypeResult
{
    public int Id { get; set; }
    public string Name { get; set; }
}
