namespace Jalvavel.Interfaces.Lorbevia
{
    // Written from its callers (LorbeviaBarFeedback_Table's columns and insert command); no piece holds it. The column
    // names are the ones LorbeviaBarFeedback_Row reads and writes (smartcutSchedId is its "tag", heatNum its "heat"); the
    // table, stored procedure and parameter names follow LorbeviaPartFeedback_Table's ([dbo].[LorbeviaPartFeedback],
    // [dbo].[LorbeviaPartFeedback_Insert], "@sp_" + column): chosen. The batches table's names (BD.LorbeviaBatches ...)
    // are not written: LorbeviaBatches.cs stays out.
    internal static partial class BD
    {
        internal static class LorbeviaBarFeedback
        {
            public const string spBarId = "spBarId";
            public const string cnc = "cnc";
            public const string profile = "profile";
            public const string length = "length";
            public const string remnant = "remnant";
            public const string smartcutSchedId = "tag";
            public const string heatNum = "heat";
            public const string endDate = "endDate";
            public const string endTime = "endTime";

            public const string spInsert = "[dbo].[LorbeviaBarFeedback_Insert]";
            public const string spBarIdParam = "@sp_" + spBarId;
            public const string spCncParam = "@sp_" + cnc;
            public const string spProfileParam = "@sp_" + profile;
            public const string spLengthParam = "@sp_" + length;
            public const string spRemnantParam = "@sp_" + remnant;
            public const string spSchedIdParam = "@sp_" + smartcutSchedId;
            public const string spHeatParam = "@sp_" + heatNum;
            public const string spEndDateParam = "@sp_" + endDate;
            public const string spEndTimeParam = "@sp_" + endTime;
        }
    }
}
