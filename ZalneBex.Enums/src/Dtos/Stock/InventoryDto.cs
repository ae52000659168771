using System;
using ZalneBex.Base;
using ZalneBex.Nesting;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public class InventoryDto : IInventoryDto
	{
		public double Amount { get; set; }
		public string CertificateNumber { get; set; }
		public int CompanyId { get; set; }
		public int StorageCompanyId { get; set; }
		public string ErrorMessage { get; set; }
		public string HeatNumbers { get; set; }
		public int Id { get; set; }
		public string ImportLength { get; set; }
		public string ImportPrice { get; set; }
		public string ImportQuantity { get; set; }
		public int ImportRowNumber { get; set; }
		public string ImportWidth { get; set; }
		public DateTime InventoryDateTime { get; set; }
		public bool IsPMP { get; set; }
		public double Length { get; set; }
		public ILocationDto Location { get; set; }
		public int LocationId { get; set; }
		public IPlateOffcutDto PlateOffcut { get; set; }
		public int? PlateOffcutId { get; set; }
		public string PlateOffcutName { get; set; }
		public double? Price { get; set; }
		public double Quantity { get; set; }
		public IStockArticleDto StockArticle { get; set; }
		public int StockArticleId { get; set; }
		public string StockArticleName { get; set; }
		public IStorageDto Storage { get; set; }
		public int StorageId { get; set; }
		public ISupplierDto Supplier { get; set; }
		public int? SupplierId { get; set; }
		public ITrackingDto Tracking { get; set; }
		public int? TrackingId { get; set; }
		public string TrackingName { get; set; }
		public double? Weight { get; set; }
		public double Width { get; set; }
	}
}
