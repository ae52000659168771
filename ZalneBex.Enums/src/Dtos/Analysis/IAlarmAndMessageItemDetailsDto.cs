using System;
using ZalneBex.Enums.Analysis;

namespace ZalneBex.Analysis
{
	/// <summary>
	/// The details of one alarm or message.
	/// </summary>
	public interface IAlarmAndMessageItemDetailsDto
	{
		int Id { get; set; }

		int CompanyId { get; set; }

		int Number { get; set; }

		int Type { get; set; }

		AlarmMessageInfoType FeedbackInfoType { get; set; }

		DateTime StartDate { get; set; }

		DateTime EndDate { get; set; }

		string WorkstationCnc { get; set; }

		int WorkstationId { get; set; }

		IAlarmAndMessageItemDescriptionDto Description { get; set; }
	}
}
