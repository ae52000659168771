using System;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Conversions of the gateway's values. Written here: the class did not come with the commit.
    /// </summary>
    internal static class Converter
    {
        /// <summary>
        /// A Unix time in seconds (as HmiHelper also sends them in its date filters) as local date and time.
        /// </summary>
        public static DateTime DateTimeFromUnix(long unixTimeSeconds)
        {
            return DateTimeOffset.FromUnixTimeSeconds(unixTimeSeconds).LocalDateTime;
        }
    }
}
