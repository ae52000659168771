namespace ZalneBex.Base
{
	/// <summary>
	/// A location in a storage (BaseInfosApiClient.GetLocations).
	/// </summary>
	public class LocationDto : ILocationDto, System.ICloneable
	{
		public int Id { get; set; }

		public bool IsDefault { get; set; }

		public string Name { get; set; }

		public IStorageDto Storage { get; set; }

		public int StorageId { get; set; }

		/// <summary>
		/// A shallow copy (053's delivery screen gives each line its own copy of the company's default location).
		/// </summary>
		public object Clone() => MemberwiseClone();
	}
}
