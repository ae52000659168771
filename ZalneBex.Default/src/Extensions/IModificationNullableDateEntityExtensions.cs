/*
 * Stores a given date in an entity's nullable modification date; it never clears it.
 */
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Extensions;

internal static class IModificationNullableDateEntityExtensions
{
    public static void Set(this IModificationNullableDateEntity entity, DateTime dateTime)
    {
        entity.ModificationDate = dateTime;
    }
}
