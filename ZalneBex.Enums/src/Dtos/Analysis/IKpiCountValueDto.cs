namespace ZalneBex.Analysis
{
	/// <summary>
	/// A counted indicator value.
	/// </summary>
	public interface IKpiCountValueDto
	{
		int Value { get; set; }
	}
}
