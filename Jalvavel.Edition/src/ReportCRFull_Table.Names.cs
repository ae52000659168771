namespace Jalvavel.Edition
{
    /// <summary>
    /// The keys under which ReportTableLoader stores the company, card, user and period of a report's user filter.
    /// No part gives their texts: each key is its own name (chosen).
    /// </summary>
    public partial class ReportCRFull_Table
    {
        public static class CompanyID
        {
            public const string Name = "CompanyID";
        }

        public static class ActualCardID
        {
            public const string Name = "ActualCardID";
        }

        public static class UserID
        {
            public const string Name = "UserID";
        }

        public static class StartDate
        {
            public const string Name = "StartDate";
        }

        public static class EndDate
        {
            public const string Name = "EndDate";
        }

        public static class FilterMessageStartDate
        {
            public const string Name = "FilterMessageStartDate";
        }

        public static class FilterMessageEndDate
        {
            public const string Name = "FilterMessageEndDate";
        }
    }
}
