using System.Collections.Generic;

namespace ZalneBex.ProjectManager
{
	/// <summary>
	/// A contract.
	/// </summary>
	public interface IContractDto : IDto
	{
		string Description { get; set; }

		int Id { get; set; }

		string Name { get; set; }

		List<ProjectDto> Projects { get; set; }
	}
}
