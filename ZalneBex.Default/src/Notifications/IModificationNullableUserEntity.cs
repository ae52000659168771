/*
 * Marks an entity whose last modifier is optional, held as a nullable user id and user.
 */
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Core;

namespace ZalneBex.Default.Notifications;

public interface IModificationNullableUserEntity : IEntity
{
    int? ModificationUserId { get; set; }
    UserEntity? ModificationUser { get; set; }
}
