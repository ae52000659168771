using System.Collections.Generic;
using ZalneBex.Base;
using ZalneBex.Nesting;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IOfflineInventoryDataDto
	{
		int CompanyId { get; set; }
		StockInventoryConfigurationDto Configuration { get; set; }
		List<ILocationDto> Locations { get; set; }
		List<IMaterialDto> Materials { get; set; }
		List<IPlateOffcutDto> PlateOffcuts { get; set; }
		List<IProfileDto> Profiles { get; set; }
		List<IStorageDto> Storages { get; set; }
		List<ISupplierDto> Suppliers { get; set; }
		List<ITrackingDto> Trackings { get; set; }
		List<ITreatmentDto> Treatments { get; set; }
		List<IUnitDto> Units { get; set; }
	}
}
