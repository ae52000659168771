namespace ZalneBex.Analysis
{
	/// <summary>
	/// A key performance indicator request: the key (type, item, period and what it is compared with) that 177's
	/// WorkstationAnalysisController reads from it.
	/// </summary>
	public class KpiRequestDto
	{
		public KpiKeyResponseDto Key { get; set; }
	}
}
