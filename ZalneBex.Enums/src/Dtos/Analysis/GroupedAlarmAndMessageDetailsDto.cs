using System.Collections.Generic;

namespace ZalneBex.Analysis
{
	/// <summary>
	/// Alarm and message series of one workstation over one period.
	/// </summary>
	public class GroupedAlarmAndMessageDetailsDto : IGroupedAlarmAndMessageDetailsDto
	{
		public int WorkstationId { get; set; }

		public IAnalysisPeriodDto Period { get; set; }

		public List<IAnalysisPeriodPointDto> AlarmSerie { get; set; }

		public List<IAnalysisPeriodPointDto> MessageSerie { get; set; }
	}
}
