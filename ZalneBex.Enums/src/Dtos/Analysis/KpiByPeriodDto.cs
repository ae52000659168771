namespace ZalneBex.Analysis
{
	/// <summary>
	/// Key performance indicators of one period.
	/// </summary>
	public class KpiByPeriodDto : IKpiByPeriodDto
	{
		public IKpiKeyResponseDto Key { get; set; }
		public string Label { get; set; }
	}
}
