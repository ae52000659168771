using System;
using ZalneBex.Enums.Fabjob;

namespace ZalneBex.Fabjob
{
	/// <summary>
	/// A fabrication job.
	/// </summary>
	public class FabjobDto : IFabjobDto
	{
		public FabjobArchivingStatusValue ArchivingStatus { get; set; }

		public string Comment1 { get; set; }

		public string Comment2 { get; set; }

		public string Comment3 { get; set; }

		public int CompanyId { get; set; }

		public string Description { get; set; }

		public DateTime? EstimatedProductionDate { get; set; }

		public string ExternalId { get; set; }

		public int Id { get; set; }

		public bool IsProgressUpToDate { get; set; }

		public bool IsToolingsCheckNeeded { get; set; }

		public string Name { get; set; }

		public int? Priority { get; set; }

		public FabjobProductionCheckValue ProductionCheck { get; set; }

		public DateTime? ScheduledEndDate { get; set; }

		public FabjobStatusValue Status { get; set; }
	}
}
