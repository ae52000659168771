/*
 * Marks an entity that carries a required creation date.
 */
using ZalneBex.Core;

namespace ZalneBex.Default.Notifications;

public interface ICreationDateEntity : IEntity
{
    DateTime CreationDate { get; set; }
}
