using Base = Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Fabjob;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Fabjob
{
	/// <summary>
	/// This interface is used to provide basic informations about a drawing/job/project hierarchy so that a Fabjob have minimal informations related to the sp4 basic hierarchy
	/// </summary>
#if DEBUG
	[DebuggerDisplay("Id={this.Id}")]
#endif
	public class Fabjob : IFabjob, ILogicObject
	{
		public int Id { get; set; }

		public int CompanyId { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public string Comment1 { get; set; }

		public string Comment2 { get; set; }

		public string Comment3 { get; set; }

		public int? Priority { get; set; }

		public bool IsToolingsCheckNeeded { get; set; }

		public FabjobProductionCheckValue ProductionCheck { get; set; }

		public FabjobArchivingStatusValue ArchivingStatus { get; set; }

		public string ExternalId { get; set; }

		public FabjobStatusValue Status { get; set; }

		public DateTime? EstimatedProductionDate { get; set; }

		public bool IsProgressUpToDate { get; set; }

		public DateTime? ScheduledEndDate { get; set; }

		public int? JobId { get; set; }

		public string JobName { get; set; }

		public int? PhaseId { get; set; }

		public string PhaseName { get; set; }

		public int DrawingId { get; set; }

		public string DrawingName { get; set; }

		public int ProjectId { get; set; }

		public string ProjectName { get; set; }
    }
}
