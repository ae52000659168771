/*
 * Writes a given date into an entity's non-nullable modification date property.
 */
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Extensions;

internal static class IModificationDateEntityExtensions
{
    public static void Set(this IModificationDateEntity entity, DateTime dateTime)
    {
        entity.ModificationDate = dateTime;
    }
}
