/*
 * Stores a given date in an entity's nullable creation date; this method never sets it back to
 * null.
 */
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Extensions;

internal static class ICreationNullableDateEntityExtensions
{
    public static void Set(this ICreationNullableDateEntity entity, DateTime dateTime)
    {
        entity.CreationDate = dateTime;
    }
}
