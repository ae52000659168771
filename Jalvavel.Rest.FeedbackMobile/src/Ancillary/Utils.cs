using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;


namespace Jalvavel.Rest.FeedbackMobile.Ancillary
{
    public class Utils
    {
        /// <summary>
        /// The explicit values 0, 1 and 2 are part of the contract, so stored or sent integers
        /// depend on them and existing members must not be renumbered.
        /// </summary>
        public enum TimeAttendanceMode : int
        {
            Disabled = 0,
            OperationsEnabled = 1,
            OperationsDisabled = 2
        }
        /// <summary>
        /// converts Int64 to Datetime
        /// </summary>
        /// <param name="dateTick">Int64 Date</param>
        /// <param name="toLocalTime">should convert to Local Time</param>
        /// <returns></returns>
        public static DateTime ConvertLongToDateTime(long dateTick, bool toLocalTime)
        {
            // The ticks are read as a DateTime with Kind Unspecified. ToLocalTime then treats that
            // value as UTC, so toLocalTime should only be true when the ticks were UTC. A value
            // outside the DateTime range throws ArgumentOutOfRangeException.
            var rt = new DateTime(dateTick);
            if (toLocalTime)
                rt = rt.ToLocalTime();
            return rt;
        }
        /// <summary>
        /// converts nullable Int64 to Datetime
        /// </summary>
        /// <param name="dateTick">Nullable Int64 Date</param>
        /// <param name="toLocalTime">should convert to Local Time</param>
        /// <returns></returns>
        public static DateTime? ConvertLongToNullableDateTime(long? dateTick, bool toLocalTime)
        {
            DateTime? rt = null;
            // A null input gives null and is never converted, so callers can tell "no date" apart
            // from a real date.
            if (dateTick != null)
            {
                rt = new DateTime((long)dateTick);
                if (toLocalTime)
                    rt = rt.Value.ToLocalTime();
            }
            return rt;
        }
        /// <summary>
        /// Extracts a list of message attached to an Status
        /// </summary>
        /// <param name="chkSt">check Status</param>
        /// <returns>List of messages</returns>
        public static List<string> ExtractMsg(int chkSt)
        {
            // chkSt is a set of bit flags. The exact value 16 alone means no warnings, so an empty
            // list comes back; 16 combined with other bits still goes through the checks below.
            List<string> msg = new List<string>();
            PackageStatus pkSt = (PackageStatus)chkSt;
            if ((int)pkSt == 16)
            {
                return msg;
            }
            // Each flag adds its message on its own, so several can be returned. For example, 32 |
            // 128 = 160 gives NOT_ENOUGH_SPACE and CANT_CARRY_YET. Bits not tested here, such as
            // 256, add nothing.
            if (((int)pkSt & 32) == 32)
            {
                msg.Add("NOT_ENOUGH_SPACE");
            }
            if (((int)pkSt & 64) == 64)
            {
                msg.Add("ALREADY_INSIDE");
            }
            if (((int)pkSt & 128) == 128)
            {
                msg.Add("CANT_CARRY_YET");
            }
            if (((int)pkSt & 512) == 512)
            {
                msg.Add("NO_UPLOAD_YET");
            }
            return msg;
        }

        /// <summary>
        /// Service Configuration Values
        /// </summary>
        internal static class Service
        {
            /// <summary>
            /// Service Display Name
            /// </summary>
            public const string DisplayName = "Northwind Feedback Mobile Api Service";

            /// <summary>
            /// Service Name
            /// </summary>
            public const string ServiceName = "Jalvavel.Rest.FeedbackMobile";

            /// <summary>
            /// Service Description
            /// </summary>
            public const string Description = "Used to expose on http manual feedback data";
        }

        /// <summary>
        /// Swagger Documentation tags
        /// </summary>
        internal static class Tags
        {
            /// <summary>
            /// Feedback Service Tag
            /// </summary>
            public const string FeedbackService = "Feedback Service";

            /// <summary>
            /// Check-in Service Tag
            /// </summary>
            public const string CheckInService = "Check-In Service";

            /// <summary>
            /// Shipping Service Tag
            /// </summary>
            public const string ShippingService = "Shipping Service";

            /// <summary>
            /// Configuration Service Tag
            /// </summary>
            public const string Configuration = "Configuration";

            /// <summary>
            /// Monitoring Service Tag
            /// </summary>
            public const string MonitoringService = "Monitoring Service";

            /// <summary>
            /// Authentication Service Tag
            /// </summary>
            public const string Authentication = "Authentication";

            /// <summary>
            /// Translation Service Tag
            /// </summary>
            public const string Translation = "Translation";

            /// <summary>
            /// Technical Service Tag
            /// </summary>
            public const string Technical = "Technical";

            /// <summary>
            /// Operation Service Tag
            /// </summary>
            public const string Operation = "Operation";
        }
    }
}
