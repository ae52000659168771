/*
 * Marks an entity with an optional creator, held as a nullable user id and user.
 */
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Core;

namespace ZalneBex.Default.Notifications;

public interface ICreationNullableUserEntity : IEntity
{
    int? CreationUserId { get; set; }
    UserEntity? CreationUser { get; set; }
}
