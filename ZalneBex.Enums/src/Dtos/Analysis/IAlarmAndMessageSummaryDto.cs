namespace ZalneBex.Analysis
{
	/// <summary>
	/// A summary of alarms and messages: how many of each.
	/// </summary>
	public interface IAlarmAndMessageSummaryDto
	{
		int AlarmCount { get; set; }

		int MessageCount { get; set; }
		int WorkstationId { get; set; }
		AnalysisPeriodDto AnalysisPeriod { get; set; }
	}
}
