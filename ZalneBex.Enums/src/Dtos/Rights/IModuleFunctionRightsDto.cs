namespace ZalneBex.Rights
{
	/// <summary>
	/// The rights on one function of a module.
	/// </summary>
	public interface IModuleFunctionRightsDto
	{
	}
}
