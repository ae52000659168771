/*
 * Gives each entity its own AdditionalProperties bag, created with the entity and marked
 * NotMapped.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalneBex.Core;
public abstract class BaseEntity : IEntity
{
    [NotMapped] private readonly AdditionalProperties additionalProperties = new();
    public BaseEntity() {}
    public AdditionalProperties AdditionalProperties() => additionalProperties;
}
