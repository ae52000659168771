namespace ZalneBex.ProjectManager
{
	/// <summary>
	/// A contract.
	/// </summary>
	public interface IContractDto
	{
	}
}
