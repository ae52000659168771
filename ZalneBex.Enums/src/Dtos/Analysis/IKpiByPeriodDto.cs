namespace ZalneBex.Analysis
{
	/// <summary>
	/// Key performance indicators of one period.
	/// </summary>
	public interface IKpiByPeriodDto
	{
	}
}
