namespace ZalneBex.Analysis
{
	/// <summary>
	/// A point of an analysis series: its index in the period, its value and its label.
	/// </summary>
	public interface IAnalysisPeriodPointDto
	{
		int Index { get; set; }

		double Value { get; set; }

		string Label { get; set; }
	}
}
