using System;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The filter of a stock movement query.
	/// </summary>
	public interface IStockMovementFilterDto
	{
		int? CompanyId { get; set; }
		DateTime? EndDate { get; set; }
		int? FunctionalFamilyId { get; set; }
		int? LocationId { get; set; }
		int? MaterialId { get; set; }
		ProductExpandMode ProductExpandMode { get; set; }
		int? ProductId { get; set; }
		Profile_Category? ProfileCategory { get; set; }
		int? ProfileId { get; set; }
		DateTime? StartDate { get; set; }
		StockArticleExpandMode StockArticleExpandMode { get; set; }
		int? StorageId { get; set; }
		string TrackingName { get; set; }
		int? TreatmentId { get; set; }
		bool WithInputMovements { get; set; }
		bool WithInventoryMovements { get; set; }
		bool WithOriginDetails { get; set; }
		bool WithOutputMovements { get; set; }
		bool WithProducts { get; set; }
		bool WithProfiles { get; set; }
	}
}
