// The report texts table localizeReport (a resource class in no part), declared from its caller LabelsManager: its texts did not come with the commit, so each read throws.
namespace Jalvavel.WorkshopAssistant.Labels
{
    internal static class localizeReport
    {
        /// <summary>The label reports' processing id parameter (the value and table name LabelsManager gives it); no piece shows the text.</summary>
        internal static string labelReports_PCS_ID => throw new System.NotImplementedException("localizeReport.labelReports_PCS_ID: its text did not come with the commit");
    }
}
