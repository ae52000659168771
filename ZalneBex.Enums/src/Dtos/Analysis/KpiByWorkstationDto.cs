namespace ZalneBex.Analysis
{
	/// <summary>
	/// Key performance indicators of one workstation.
	/// </summary>
	public class KpiByWorkstationDto : IKpiByWorkstationDto
	{
		public IKpiKeyResponseDto Key { get; set; }
		public string Label { get; set; }
	}
}
