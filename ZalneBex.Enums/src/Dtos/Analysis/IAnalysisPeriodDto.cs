namespace ZalneBex.Analysis
{
	/// <summary>
	/// An analysis period.
	/// </summary>
	public interface IAnalysisPeriodDto
	{
	}
}
