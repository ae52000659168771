/*
 * Marks an entity that carries a required modification date.
 */
using ZalneBex.Core;

namespace ZalneBex.Default.Notifications;

public interface IModificationDateEntity : IEntity
{
    DateTime ModificationDate { get; set; }
}
