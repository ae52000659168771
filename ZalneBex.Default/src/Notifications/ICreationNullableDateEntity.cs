/*
 * Marks an entity whose creation date may be null.
 */
using ZalneBex.Core;

namespace ZalneBex.Default.Notifications;

public interface ICreationNullableDateEntity : IEntity
{
    DateTime? CreationDate { get; set; }
}
