using System;
using ValvoNia.Base.Enums;

namespace ZalneBex.ProjectManager
{
	/// <summary>
	/// A project (ProjectManagerApiClient.GetProjects).
	/// </summary>
	public class ProjectDto : IProjectDto
	{
		public int CompanyId { get; set; }

		public int ContractId { get; set; }

		public string Description { get; set; }

		public int Id { get; set; }

		public string Name { get; set; }

		public DrawingStatus Status { get; set; }

		public DateTime? FinalDate { get; set; }
	}
}
