using System.Collections.Generic;

namespace ZalneBex.ProjectManager
{
	/// <summary>
	/// A contract (ProjectManagerApiClient.GetContracts).
	/// </summary>
	public class ContractDto : IContractDto
	{
		public string Description { get; set; }

		public int Id { get; set; }

		public string Name { get; set; }

		public List<ProjectDto> Projects { get; set; }
	}
}
