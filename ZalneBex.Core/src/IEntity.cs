/*
 * Base contract every entity type implements, returning its AdditionalProperties.
 */
namespace ZalneBex.Core;
public interface IEntity
{
    AdditionalProperties AdditionalProperties();
}
