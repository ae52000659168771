using System;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class InventorySaveDto : IInventorySaveDto
	{
		public string CertificateNumber { get; set; }
		public string ErrorMessage { get; set; }
		public string HeatNumbers { get; set; }
		public DateTime InventoryDateTime { get; set; }
		public int InventoryId { get; set; }
		public double Length { get; set; }
		public int LocationId { get; set; }
		public int? PlateOffcutId { get; set; }
		public double? Price { get; set; }
		public double? Quantity { get; set; }
		public int StockArticleId { get; set; }
		public int? SupplierId { get; set; }
		public int? TrackingId { get; set; }
		public double Width { get; set; }

		public int? MaterialId { get; set; }
		public string NewStockArticleExternalKey { get; set; }
		public int NewStockArticleValuationUnitId { get; set; }
		public int? ProductId { get; set; }
		public int? ProfileId { get; set; }
		public int? TreatmentId { get; set; }
	}
}
