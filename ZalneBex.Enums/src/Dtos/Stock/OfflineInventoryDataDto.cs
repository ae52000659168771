using System.Collections.Generic;
using ZalneBex.Base;
using ZalneBex.Nesting;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class OfflineInventoryDataDto : IOfflineInventoryDataDto
	{
		public int CompanyId { get; set; }
		public StockInventoryConfigurationDto Configuration { get; set; }
		public List<ILocationDto> Locations { get; set; }
		public List<IMaterialDto> Materials { get; set; }
		public List<IPlateOffcutDto> PlateOffcuts { get; set; }
		public List<IProfileDto> Profiles { get; set; }
		public List<IStorageDto> Storages { get; set; }
		public List<ISupplierDto> Suppliers { get; set; }
		public List<ITrackingDto> Trackings { get; set; }
		public List<ITreatmentDto> Treatments { get; set; }
		public List<IUnitDto> Units { get; set; }
	}
}
