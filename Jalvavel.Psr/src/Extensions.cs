/*
 * Extension helpers that turn values into text: any object goes through the library's
 * ToStringValue and then Left with 32 or 64, and a DateTime becomes an invariant-culture date or
 * time string.
 */
#region Using Directives

using ValvoNia.Base.Extensions;
using System;
using System.Globalization;

#endregion

namespace Jalvavel.Psr
{
    public static class Extensions
    {
        public static string ToString32(this object value)
        {
            return value.ToStringValue(string.Empty).Left(32);
        }

        public static string ToString64(this object value)
        {
            return value.ToStringValue(string.Empty).Left(64);
        }

        /// <summary>
        /// Uses the Gregorian calendar of the invariant culture for the digits shown.
        /// </summary>
        public static string ToXsDate(this DateTime value)
        {
            return value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public static string ToXsTime(this DateTime value)
        {
            // Uses a 24-hour clock with three-digit milliseconds, so 2:07:09 PM plus 5 ms gives
            // 14:07:09.005.
            return value.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }
    }
}
