namespace ZalneBex.Base
{
	/// <summary>
	/// A location in a storage.
	/// </summary>
	public interface ILocationDto
	{
	}
}
