using System;
using ZalneBex.Enums.Analysis;

namespace ZalneBex.Analysis
{
	/// <summary>
	/// The details of one alarm or message.
	/// </summary>
	public class AlarmAndMessageDetailsItemDto : IAlarmAndMessageItemDetailsDto
	{
		public int Id { get; set; }

		public int CompanyId { get; set; }

		public int Number { get; set; }

		public int Type { get; set; }

		public AlarmMessageInfoType FeedbackInfoType { get; set; }

		public DateTime StartDate { get; set; }

		public DateTime EndDate { get; set; }

		public string WorkstationCnc { get; set; }

		public int WorkstationId { get; set; }

		public IAlarmAndMessageItemDescriptionDto Description { get; set; }
	}
}
