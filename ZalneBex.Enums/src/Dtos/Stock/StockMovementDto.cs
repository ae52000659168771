using System;
using System.Collections.Generic;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock movement of the stock back-end (StockMovementApiClient).
	/// </summary>
	public class StockMovementDto : IStockMovementDto
	{
		public double Amount { get; set; }
		public int CompanyId { get; set; }
		public IContractDto Contract { get; set; }
		public int? ContractId { get; set; }
		public int Id { get; set; }
		public int InventoryId { get; set; }
		public bool IsDirectOutput { get; set; }
		public bool IsFixedPrice { get; set; }
		public double Length { get; set; }
		public ILocationDto Location { get; set; }
		public DateTime MvtDateTime { get; set; }
		public StockMovementOrigin MvtOrigin { get; set; }
		public StockMovementType MvtType { get; set; }
		public int? OriginDataInt1 { get; set; }
		public int? OriginId { get; set; }
		public IPlateOffcutDto PlateOffcut { get; set; }
		public double? Price { get; set; }
		public ProfileDto Profile { get; set; }
		public IProjectDto Project { get; set; }
		public int? ProjectId { get; set; }
		public List<StockMovementProjectDto> Projects { get; set; }
		public double Quantity { get; set; }
		public double ScrapWeight { get; set; }
		public StockArticleDto StockArticle { get; set; }
		public int StockArticleId { get; set; }
		public IStorageDto Storage { get; set; }
		public int StorageCompanyId { get; set; }
		public ITrackingDto Tracking { get; set; }
		public string UserName { get; set; }
		public double? Weight { get; set; }
		public double Width { get; set; }

		public string CertificateNumber { get; set; }
		public string CertificateTypeText { get; set; }
		public DateTime CreationDateTime { get; set; }
		public string EmployeeName { get; set; }
		public string HeatsText { get; set; }
		public MaterialDto Material { get; set; }
		public int? OriginDataInt2 { get; set; }
		public string OriginDataString { get; set; }

		// Another version's members (see IStockMovementDto): 053's manual output screen reads and writes them.
		public TreatmentDto Treatment { get; set; }
		public ProductDto Product { get; set; }
		public double ScrapLength { get; set; }
		public double ScrapWidth { get; set; }
		public bool HasBooking { get; set; }
		public IStorageDto OffcutStorage { get; set; }
		public ILocationDto OffcutLocation { get; set; }
	
		/// <summary>
		/// A shallow copy (StockMovementService copies a movement before it turns it into its direct output or a destock).
		/// </summary>
		public object Clone() => MemberwiseClone();
	}
}
