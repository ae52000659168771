using System;
using ZalneBex.Enums.ProjectManager;

namespace ZalneBex.ProjectManager
{
	/// <summary>
	/// A job of a project.
	/// </summary>
	public class JobDto : IJobDto
	{
		public DateTime? DeliveryDate { get; set; }

		public int? Id { get; set; }

		public string Name { get; set; }

		public DateTime? ProductionDate { get; set; }

		public int? ProjectId { get; set; }

		public JobStatus Status { get; set; }
	}
}
