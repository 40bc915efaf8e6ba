/*
 * Base entity keyed by a string Id. Equality and hash code depend on Id alone, and an entity whose
 * Id is null or empty counts as new.
 */
using System.ComponentModel.DataAnnotations;

namespace Dradavex.MyBoardGameCollection.Models.Base;

public class Entity
{
    [Key]
    public string? Id { get; set; }
    public bool IsNew => string.IsNullOrEmpty(Id);

    public override bool Equals(object? obj)
    {
        return Id == (obj as Entity)?.Id;
    }
    public override int GetHashCode()
    {
        return Id?.GetHashCode() ?? 0;
    }
}
