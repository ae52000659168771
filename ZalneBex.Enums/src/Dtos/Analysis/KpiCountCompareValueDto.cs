using ZalneBex.Enums.Analysis.Kpi;

namespace ZalneBex.Analysis
{
	/// <summary>
	/// A counted indicator value and the value it is compared with.
	/// </summary>
	public class KpiCountCompareValueDto : IKpiCountCompareValueDto
	{
		public KpiImpact KpiImpact { get; set; }

		public double Percent { get; set; }

		public int Value { get; set; }
	}
}
