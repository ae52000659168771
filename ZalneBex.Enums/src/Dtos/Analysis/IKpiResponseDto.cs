using ZalneBex.Enums.Analysis.Kpi;

namespace ZalneBex.Analysis
{
	/// <summary>
	/// A key performance indicator answer.
	/// </summary>
	public interface IKpiResponseDto
	{
		KpiType Type { get; set; }

		IKpiCountDataDto Count { get; set; }
	}
}
