/*
 * Copies a user's Id into an entity's nullable modification user Id. A null user is ignored and
 * the old value stays.
 */
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Extensions;

internal static class IModificationNullableUserEntityExtensions
{
    public static void Set(this IModificationNullableUserEntity entity, UserEntity user)
    {
        if (user != null)
            entity.ModificationUserId = user.Id;
    }
}
