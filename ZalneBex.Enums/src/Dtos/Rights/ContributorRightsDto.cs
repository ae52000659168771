using System.Collections.Generic;

namespace ZalneBex.Rights
{
	/// <summary>
	/// The rights of a contributor.
	/// </summary>
	public class ContributorRightsDto : IContributorRightsDto
	{
		public int? CompanyId { get; set; }

		public int GroupId { get; set; }

		public string GroupName { get; set; }

		public int? Id { get; set; }

		public bool IsAdmin { get; set; }

		public Dictionary<int, ModuleFunctionRightsDto> ModuleFunctionRights { get; set; }

		public string Name { get; set; }

		public bool Visible { get; set; }
	}
}
