/*
 * Adds a settable integer Id to IEntity, enabling lookups by key.
 */
namespace ZalneBex.Core
{
    public interface IIdEntity : IEntity
    {
        int Id { get; set; }
    }
}
