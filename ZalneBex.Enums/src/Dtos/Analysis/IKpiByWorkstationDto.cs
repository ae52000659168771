namespace ZalneBex.Analysis
{
	/// <summary>
	/// Key performance indicators of one workstation.
	/// </summary>
	public interface IKpiByWorkstationDto
	{
	}
}
