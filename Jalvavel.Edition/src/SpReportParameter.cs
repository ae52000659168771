namespace Jalvavel.Edition
{
    /// <summary>
    /// The report parameter that the Cr0 wrapper sets a user filter's GUID through; its presence check names it.
    /// </summary>
    internal static class SpReportParameter
    {
        internal const string ReportParamUserFilterGuid = "UserFilterGuid";
    }
}
