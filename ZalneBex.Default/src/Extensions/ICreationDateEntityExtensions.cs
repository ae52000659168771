/*
 * Writes a given date into an entity's non-nullable creation date property.
 */
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Extensions;

internal static class ICreationDateEntityExtensions
{
    public static void Set(this ICreationDateEntity entity, DateTime dateTime)
    {
        entity.CreationDate = dateTime;
    }
}
