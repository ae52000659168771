using System;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The filter of a stock movement query (StockMovementApiClient.GetStockMovements).
	/// </summary>
	public class StockMovementFilterDto : IStockMovementFilterDto
	{
		public int? CompanyId { get; set; }
		public DateTime? EndDate { get; set; }
		public int? FunctionalFamilyId { get; set; }
		public int? LocationId { get; set; }
		public int? MaterialId { get; set; }
		public ProductExpandMode ProductExpandMode { get; set; }
		public int? ProductId { get; set; }
		public Profile_Category? ProfileCategory { get; set; }
		public int? ProfileId { get; set; }
		public DateTime? StartDate { get; set; }
		public StockArticleExpandMode StockArticleExpandMode { get; set; }
		public int? StorageId { get; set; }
		public string TrackingName { get; set; }
		public int? TreatmentId { get; set; }
		public bool WithInputMovements { get; set; }
		public bool WithInventoryMovements { get; set; }
		public bool WithOriginDetails { get; set; }
		public bool WithOutputMovements { get; set; }
		public bool WithProducts { get; set; }
		public bool WithProfiles { get; set; }
	}
}
