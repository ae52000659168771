namespace ZalneBex.Base
{
	/// <summary>
	/// A storage.
	/// </summary>
	public interface IStorageDto
	{
	}
}
