/*
 * Marks an entity with a required modifier, held as a user id and its UserEntity.
 */
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Core;

namespace ZalneBex.Default.Notifications;

public interface IModificationUserEntity : IEntity
{
    int ModificationUserId { get; set; }
    UserEntity ModificationUser { get; set; }
}
