/*
 * Marks an entity with a required creator, held as a user id and its UserEntity.
 */
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Core;

namespace ZalneBex.Default.Notifications;

public interface ICreationUserEntity : IEntity
{
    int CreationUserId { get; set; }
    UserEntity CreationUser { get; set; }
}
