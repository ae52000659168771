/*
 * Copies a user's Id into an entity's modification user Id. A null user throws a plain Exception
 * and leaves the entity unchanged.
 */
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Extensions;

internal static class IModificationUserEntityExtensions
{
    public static void Set(this IModificationUserEntity entity, UserEntity user)
    {
        if (user != null)
            entity.ModificationUserId = user.Id;
        else
            throw new Exception("user can`t be null.");
    }
}
