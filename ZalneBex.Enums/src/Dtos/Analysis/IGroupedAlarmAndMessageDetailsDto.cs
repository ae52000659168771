using System.Collections.Generic;

namespace ZalneBex.Analysis
{
	/// <summary>
	/// Alarm and message series of one workstation over one period.
	/// </summary>
	public interface IGroupedAlarmAndMessageDetailsDto
	{
		int WorkstationId { get; set; }

		IAnalysisPeriodDto Period { get; set; }

		List<IAnalysisPeriodPointDto> AlarmSerie { get; set; }

		List<IAnalysisPeriodPointDto> MessageSerie { get; set; }
	}
}
