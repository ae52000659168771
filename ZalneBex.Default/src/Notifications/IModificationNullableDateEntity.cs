/*
 * Marks an entity whose modification date may be null.
 */
using ZalneBex.Core;

namespace ZalneBex.Default.Notifications;

public interface IModificationNullableDateEntity : IEntity
{
    DateTime? ModificationDate { get; set; }
}
