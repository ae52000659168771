using System;
using ZalneBex.Base;
using ZalneBex.Nesting;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IInventoryDto : IDto
	{
		double Amount { get; set; }
		string CertificateNumber { get; set; }
		int CompanyId { get; set; }
		int StorageCompanyId { get; set; }
		string ErrorMessage { get; set; }
		string HeatNumbers { get; set; }
		int Id { get; set; }
		string ImportLength { get; set; }
		string ImportPrice { get; set; }
		string ImportQuantity { get; set; }
		int ImportRowNumber { get; set; }
		string ImportWidth { get; set; }
		DateTime InventoryDateTime { get; set; }
		bool IsPMP { get; set; }
		double Length { get; set; }
		ILocationDto Location { get; set; }
		int LocationId { get; set; }
		IPlateOffcutDto PlateOffcut { get; set; }
		int? PlateOffcutId { get; set; }
		string PlateOffcutName { get; set; }
		double? Price { get; set; }
		double Quantity { get; set; }
		IStockArticleDto StockArticle { get; set; }
		int StockArticleId { get; set; }
		string StockArticleName { get; set; }
		IStorageDto Storage { get; set; }
		int StorageId { get; set; }
		ISupplierDto Supplier { get; set; }
		int? SupplierId { get; set; }
		ITrackingDto Tracking { get; set; }
		int? TrackingId { get; set; }
		string TrackingName { get; set; }
		double? Weight { get; set; }
		double Width { get; set; }
	}
}
