namespace NormeLin.Plm.Analysis.Casting
{
	/// <summary>
	/// The used-material entity of another version, whose table and column names Jalvavel.Processes.Plm's
	/// GenerateReportAnalysisTraceability takes through nameof; only the members it names.
	/// </summary>
	public class Analysis_UsedMaterial
	{
		public string Name { get; set; }
		public string Description { get; set; }
	}
}
