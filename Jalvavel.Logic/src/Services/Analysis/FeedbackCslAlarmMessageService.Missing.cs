using System;

namespace Jalvavel.Logic.Services.Analysis
{
    internal partial class FeedbackCslAlarmMessageService
    {
        /// <summary>
        /// The column names of the alarm and message detail rows (another version's schema); they did not come with the
        /// commit: reading a name throws.
        /// </summary>
        private static class DatabaseSchema
        {
            internal static string AlarmMessageId => throw new NotSupportedException("DatabaseSchema.AlarmMessageId: its column name did not come with the commit");
            internal static string AlarmMessageItemCounts => throw new NotSupportedException("DatabaseSchema.AlarmMessageItemCounts: its column name did not come with the commit");
            internal static string AlarmMessageItemCountsSum => throw new NotSupportedException("DatabaseSchema.AlarmMessageItemCountsSum: its column name did not come with the commit");
            internal static string AlarmMessageName => throw new NotSupportedException("DatabaseSchema.AlarmMessageName: its column name did not come with the commit");
        }
    }
}
