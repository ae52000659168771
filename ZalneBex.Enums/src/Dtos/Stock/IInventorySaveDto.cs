using System;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IInventorySaveDto : IStockArticleToCreateDto
	{
		string CertificateNumber { get; set; }
		string ErrorMessage { get; set; }
		string HeatNumbers { get; set; }
		DateTime InventoryDateTime { get; set; }
		int InventoryId { get; set; }
		double Length { get; set; }
		int LocationId { get; set; }
		int? PlateOffcutId { get; set; }
		double? Price { get; set; }
		double? Quantity { get; set; }
		int StockArticleId { get; set; }
		int? SupplierId { get; set; }
		int? TrackingId { get; set; }
		double Width { get; set; }

		int? MaterialId { get; set; }
		int? ProductId { get; set; }
		int? ProfileId { get; set; }
		int? TreatmentId { get; set; }
	}
}
