using ZalneBex.Enums.Analysis.Kpi;

namespace ZalneBex.Analysis
{
	/// <summary>
	/// A key performance indicator answer.
	/// </summary>
	public class KpiResponseDto : IKpiResponseDto
	{
		public KpiType Type { get; set; }

		public IKpiCountDataDto Count { get; set; }
	}
}
