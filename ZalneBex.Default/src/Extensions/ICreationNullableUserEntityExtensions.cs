/*
 * Copies a user's Id into an entity's nullable creation user Id. A null user throws a plain
 * Exception and leaves the entity unchanged.
 */
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Extensions;

internal static class ICreationNullableUserEntityExtensions
{
    public static void Set(this ICreationNullableUserEntity entity, UserEntity user)
    {
        if (user != null)
            entity.CreationUserId = user.Id;
        else
            throw new Exception("user can`t be null.");
    }
}
