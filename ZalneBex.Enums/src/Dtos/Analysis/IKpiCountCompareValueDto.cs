using ZalneBex.Enums.Analysis.Kpi;

namespace ZalneBex.Analysis
{
	/// <summary>
	/// A counted indicator value and the value it is compared with.
	/// </summary>
	public interface IKpiCountCompareValueDto
	{
		KpiImpact KpiImpact { get; set; }

		double Percent { get; set; }

		int Value { get; set; }
	}
}
