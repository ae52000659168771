namespace ZalneBex.Analysis
{
	/// <summary>
	/// A summary of alarms and messages: how many of each.
	/// </summary>
	public class AlarmAndMessageSummaryDto : IAlarmAndMessageSummaryDto
	{
		public int AlarmCount { get; set; }

		public int MessageCount { get; set; }
		public int WorkstationId { get; set; }
		public AnalysisPeriodDto AnalysisPeriod { get; set; }
	}
}
