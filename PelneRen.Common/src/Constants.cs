namespace PelneRen.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Shared names and codes used by both sides of the service; the fields are static but not
    /// readonly, so any assembly can reassign them at run time.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Header names must match exactly on sender and receiver, so changing one breaks requests
        /// from clients built against the old value.
        /// </summary>
        public static string HeaderHash = "hash";

        public static string HeaderAppId = "appId";

        /// <summary>
        /// Type department
        /// </summary>
        public static int DepartmentType = 1;

        /// <summary>
        /// Type site
        /// </summary>
        public static int SiteType = 2;

        /// <summary>
        /// Type planche
        /// </summary>
        public static int TypePlate = 4;

        /// <summary>
        /// Type barre
        /// </summary>
        public static List<int> TypesBars = new List<int> { 1, 16, 32, 64 };

        /// <summary>
        /// KPI Weight
        /// </summary>
        public static string KpiWeight = "weight";

        /// <summary>
        /// KPI weight per hour 
        /// </summary>
        public static string KpiWeightHour = "weight_hour";

        /// <summary>
        /// KPI bar number 
        /// </summary>
        public static string KpiBarNumber = "bar_number";

        /// <summary>
        /// KPI bar number per hour 
        /// </summary>
        public static string KpiBarNumberHour = "bar_number_hour";

        /// <summary>
        /// KPI production time
        /// </summary>
        public static string KpiProductionTime = "production_time";

        /// <summary>
        /// KPI non production time 
        /// </summary>
        public static string KpiNonProductionTime = "non_production_time";

        /// <summary>
        /// KPI total time
        /// </summary>
        public static string KpiTotalTime = "total_time";

        /// <summary>
        /// KPI scribing time
        /// </summary>
        public static string KpiScribingTime = "scribing_time";

        /// <summary>
        /// KPI alarm messages
        /// </summary>
        public static string KpiAlrmMsg = "alarm_messages";

        /// <summary>
        /// Empty string
        /// </summary>
        public static string empty = string.Empty;
    }
}
