using System;
using ZalneBex.Enums.Analysis;

namespace ZalneBex.Analysis
{
	/// <summary>
	/// An analysis period.
	/// </summary>
	public class AnalysisPeriodDto : IAnalysisPeriodDto
	{
		public DateTime? EndDate { get; set; }

		public int PeriodIndex { get; set; }

		public PeriodType PeriodType { get; set; }

		public DateTime? StartDate { get; set; }
	}
}
