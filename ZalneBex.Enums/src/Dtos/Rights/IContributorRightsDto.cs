using System.Collections.Generic;

namespace ZalneBex.Rights
{
	/// <summary>
	/// The rights of a contributor.
	/// </summary>
	public interface IContributorRightsDto
	{
		bool Visible { get; set; }

		// held by ContributorRightsDto (the one implementation); 053's stock context reads them through this interface
		bool IsAdmin { get; set; }

		Dictionary<int, ModuleFunctionRightsDto> ModuleFunctionRights { get; set; }
	}
}
