namespace ZalneBex.Analysis
{
	/// <summary>
	/// A counted indicator value.
	/// </summary>
	public class KpiCountValueDto : IKpiCountValueDto
	{
		public int Value { get; set; }
	}
}
