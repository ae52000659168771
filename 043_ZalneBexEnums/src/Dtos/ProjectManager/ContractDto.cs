namespace ZalneBex.ProjectManager
{
	/// <summary>
	/// A contract (ProjectManagerApiClient.GetContracts).
	/// </summary>
	public class ContractDto : IContractDto
	{
	}
}
