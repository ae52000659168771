using System.Collections.Generic;

namespace ZalneBex.Base
{
	/// <summary>
	/// A storage (BaseInfosApiClient.GetStorages).
	/// </summary>
	public class StorageDto : IStorageDto
	{
		public int CompanyId { get; set; }

		public int Id { get; set; }

		public double MaxLength { get; set; }

		public string Name { get; set; }

		public List<LocationDto> Locations { get; set; }

		/// <summary>
		/// A shallow copy (053's delivery screen gives each line its own copy of the company's default storage).
		/// </summary>
		public object Clone() => MemberwiseClone();
	}
}
