using System;

namespace Jalvavel.Interfaces.Cymerel.PrjExportData
{
    /// <summary>
    /// The date format the project export's JSON writes its timestamp, order date and delivery date in. Another version held it
    /// as ValvoNia.Base.Constants.HyphenDateFormat; in this tree ValvoNia.Base.Constants is a namespace, so the callers point
    /// here. No part gives its value: the year, month and day joined by hyphens, as the name says (chosen).
    /// </summary>
    internal static class PrjExportDateFormat
    {
        internal const string HyphenDateFormat = "yyyy-MM-dd";
    }
}

namespace Jalvavel.Resources.cymerel_Interfaces_Steel.PrjExportData
{
    /// <summary>
    /// The resource the project export's JSON takes its header from. Only its name came with the commit, not its text:
    /// reading it throws.
    /// </summary>
    internal static class PrjExportJson
    {
        internal static string JsonHeader => throw new NotSupportedException("Resources.cymerel_Interfaces_Steel.PrjExportData.PrjExportJson.JsonHeader: its text did not come with the commit");
    }
}
