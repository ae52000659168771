/*
 * Lets RemoveMs be called on any DateTime by forwarding it to DateTimeFunctions.RemoveMs.
 */
namespace ValvoNia.Base.Extensions
{
    using ValvoNia.Base.Tools;

    using System;

    public static class DateTimeExtensions
    {
        public static DateTime RemoveMs(this DateTime dateTime) => DateTimeFunctions.RemoveMs(dateTime);
    }
}
