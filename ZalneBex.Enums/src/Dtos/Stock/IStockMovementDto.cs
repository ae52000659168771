using System;
using System.Collections.Generic;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock movement of the stock back-end.
	/// </summary>
	public interface IStockMovementDto : IDto, System.ICloneable
	{
		double Amount { get; set; }
		int CompanyId { get; set; }
		IContractDto Contract { get; set; }
		int? ContractId { get; set; }
		int Id { get; set; }
		int InventoryId { get; set; }
		bool IsDirectOutput { get; set; }
		bool IsFixedPrice { get; set; }
		double Length { get; set; }
		ILocationDto Location { get; set; }
		DateTime MvtDateTime { get; set; }
		StockMovementOrigin MvtOrigin { get; set; }
		StockMovementType MvtType { get; set; }
		int? OriginDataInt1 { get; set; }
		int? OriginId { get; set; }
		IPlateOffcutDto PlateOffcut { get; set; }
		double? Price { get; set; }
		ProfileDto Profile { get; set; }
		IProjectDto Project { get; set; }
		int? ProjectId { get; set; }
		List<StockMovementProjectDto> Projects { get; set; }
		double Quantity { get; set; }
		double ScrapWeight { get; set; }
		StockArticleDto StockArticle { get; set; }
		int StockArticleId { get; set; }
		IStorageDto Storage { get; set; }
		int StorageCompanyId { get; set; }
		ITrackingDto Tracking { get; set; }
		string UserName { get; set; }
		double? Weight { get; set; }
		double Width { get; set; }

		string CertificateNumber { get; set; }
		string CertificateTypeText { get; set; }
		DateTime CreationDateTime { get; set; }
		string EmployeeName { get; set; }
		string HeatsText { get; set; }
		MaterialDto Material { get; set; }
		int? OriginDataInt2 { get; set; }
		string OriginDataString { get; set; }

		// Another version's members, which 053's manual output screen (StockOutputViewModel) reads and writes; this tree's
		// back end neither fills nor reads them.
		TreatmentDto Treatment { get; set; }
		ProductDto Product { get; set; }
		double ScrapLength { get; set; }
		double ScrapWidth { get; set; }
		bool HasBooking { get; set; }
		IStorageDto OffcutStorage { get; set; }
		ILocationDto OffcutLocation { get; set; }
	}
}
