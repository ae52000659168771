/*
 * Copies a user's Id into an entity's creation user Id. A null user throws a plain Exception and
 * changes nothing.
 */
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Extensions;

internal static class ICreationUserEntityExtensions
{
    public static void Set(this ICreationUserEntity entity, UserEntity user)
    {
        if (user != null)
            entity.CreationUserId = user.Id;
        else
            throw new Exception("user can`t be null.");
    }
}
