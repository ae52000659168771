using System;
using ValvoNia.Base.Enums;

namespace ZalneBex.ProjectManager
{
	/// <summary>
	/// A project.
	/// </summary>
	public interface IProjectDto : IDto
	{
		int CompanyId { get; set; }

		int ContractId { get; set; }

		string Description { get; set; }

		int Id { get; set; }

		string Name { get; set; }

		DrawingStatus Status { get; set; }

		DateTime? FinalDate { get; set; }
	}
}
