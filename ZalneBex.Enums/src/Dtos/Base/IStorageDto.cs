using System.Collections.Generic;

namespace ZalneBex.Base
{
	/// <summary>
	/// A storage.
	/// </summary>
	public interface IStorageDto : IDto, System.ICloneable
	{
		int CompanyId { get; set; }

		int Id { get; set; }

		double MaxLength { get; set; }

		string Name { get; set; }

		List<LocationDto> Locations { get; set; }
	}
}
