namespace ZalneBex.Base
{
	/// <summary>
	/// A location in a storage (BaseInfosApiClient.GetLocations).
	/// </summary>
	public class LocationDto : ILocationDto
	{
		public int Id { get; set; }

		public bool IsDefault { get; set; }

		public string Name { get; set; }

		public IStorageDto Storage { get; set; }

		public int StorageId { get; set; }
	}
}
