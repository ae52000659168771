namespace ZalneBex.Analysis
{
	/// <summary>
	/// A key performance indicator answer for one key.
	/// </summary>
	public class KpiKeyResponseDto : IKpiKeyResponseDto
	{
		public AnalysisPeriodDto Period { get; set; }
		public int ItemId { get; set; }
		public System.Guid Type { get; set; }
		public AnalysisPeriodDto ComparePeriod { get; set; }
		public int? CompareItemId { get; set; }
	}
}
