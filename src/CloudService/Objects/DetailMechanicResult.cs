/*
 * Id and name pair for one mechanic in a DetailResult.
 */
namespace Dradavex.MyBoardGameCollection.CloudService.Objects;

public class DetailMechanicResult
{
    public int Id { get; set; }
    public string Name { get; set; }
}
