namespace Jalvavel.Edition
{
    /// <summary>
    /// The names of the calling-context parameters that the report tables are filled from, the messages of the
    /// missing event handlers, and the longest text a user filter value keeps. No part gives their values: each
    /// name is its own text, and the length is chosen.
    /// </summary>
    internal static class EditionConstant
    {
        internal const string ReportCRPartID = "ReportCRPartID";

        internal const string ReportCRWarehousePartID = "ReportCRWarehousePartID";

        internal const string PartID = "PartID";

        internal const string Machine = "Machine";

        // chosen
        internal const int MaximumReportFilterUserStringValueLength = 255;

        internal const string TTT_011 = "TTT_011";

        internal const string TTT_014 = "TTT_014";

        internal const string TTT_015 = "TTT_015";

        internal const string TTT_016 = "TTT_016";

        internal const string TTT_018 = "TTT_018";

        internal const string TTT_022 = "TTT_022";

        internal const string TTT_531 = "TTT_531";

        internal const string TTT_534 = "TTT_534";

        internal const string TTT_536 = "TTT_536";

        internal const string TTT_649 = "TTT_649";

        internal const string TTT_748 = "TTT_748";
    }
}
