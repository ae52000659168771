namespace NormeLin.Plm.Report.Report_Traceability
{
	/// <summary>
	/// The traceability report entity of another version, whose copy id column Jalvavel.Processes.Plm's
	/// GenerateReportAnalysisTraceability takes through nameof; only the member it names.
	/// </summary>
	public class ReportNormal_Traceability
	{
		public int CopyId { get; set; }
	}
}
