namespace NormeLin.Plm.Report.Report_Traceability
{
	/// <summary>
	/// The traceability report entity of another version, whose column names Jalvavel.Processes.Plm's
	/// GenerateReportAnalysisTraceability takes through nameof; only the members it names.
	/// </summary>
	public class Report_Traceability
	{
		public string Used_Material { get; set; }
		public string Tag_Entry { get; set; }
		public string Material_Entry { get; set; }
	}
}
