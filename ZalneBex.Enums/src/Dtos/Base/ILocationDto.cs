namespace ZalneBex.Base
{
	/// <summary>
	/// A location in a storage.
	/// </summary>
	public interface ILocationDto : IDto
	{
		int Id { get; set; }

		bool IsDefault { get; set; }

		string Name { get; set; }

		IStorageDto Storage { get; set; }

		int StorageId { get; set; }
	}
}
