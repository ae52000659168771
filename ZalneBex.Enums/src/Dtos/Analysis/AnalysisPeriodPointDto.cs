namespace ZalneBex.Analysis
{
	/// <summary>
	/// A point of an analysis series: its index in the period, its value and its label.
	/// </summary>
	public class AnalysisPeriodPointDto : IAnalysisPeriodPointDto
	{
		public AnalysisPeriodPointDto(int index, double value, string label)
		{
			Index = index;
			Value = value;
			Label = label;
		}

		public int Index { get; set; }

		public double Value { get; set; }

		public string Label { get; set; }
	}
}
