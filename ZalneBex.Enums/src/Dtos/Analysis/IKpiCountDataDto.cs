namespace ZalneBex.Analysis
{
	/// <summary>
	/// A counted indicator: its value and, when there is one, the value it is compared with.
	/// </summary>
	public interface IKpiCountDataDto
	{
		IKpiCountValueDto Value { get; set; }

		IKpiCountCompareValueDto CompareValue { get; set; }
	}
}
