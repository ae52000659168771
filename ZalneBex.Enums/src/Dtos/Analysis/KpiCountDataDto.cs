namespace ZalneBex.Analysis
{
	/// <summary>
	/// A counted indicator: its value and, when there is one, the value it is compared with.
	/// </summary>
	public class KpiCountDataDto : IKpiCountDataDto
	{
		public IKpiCountValueDto Value { get; set; }

		public IKpiCountCompareValueDto CompareValue { get; set; }
	}
}
