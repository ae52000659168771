using System;
using ZalneBex.Enums.Fabjob;

namespace ZalneBex.Fabjob
{
	/// <summary>
	/// A fabrication job.
	/// </summary>
	public interface IFabjobDto
	{
		FabjobArchivingStatusValue ArchivingStatus { get; set; }

		string Comment1 { get; set; }

		string Comment2 { get; set; }

		string Comment3 { get; set; }

		int CompanyId { get; set; }

		string Description { get; set; }

		DateTime? EstimatedProductionDate { get; set; }

		string ExternalId { get; set; }

		int Id { get; set; }

		bool IsProgressUpToDate { get; set; }

		bool IsToolingsCheckNeeded { get; set; }

		string Name { get; set; }

		int? Priority { get; set; }

		FabjobProductionCheckValue ProductionCheck { get; set; }

		DateTime? ScheduledEndDate { get; set; }

		FabjobStatusValue Status { get; set; }
	}
}
