using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IStockLevelDto : IDto, System.ICloneable
	{
		double AvailableQuantity { get; set; }
		double BookedQuantity { get; set; }
		string CertificateNumber { get; set; }
		string CertificateTypeText { get; set; }
		IContractDto Contract { get; set; }
		string HeatsText { get; set; }
		double Length { get; set; }
		LocationDto Location { get; set; }
		int LocationId { get; set; }
		double OptionQuantity { get; set; }
		double? OrderedQuantity { get; set; }
		PlateOffcutDto PlateOffcut { get; set; }
		int? PlateOffcutId { get; set; }
		IProjectDto Project { get; set; }
		double? PurchReqQuantity { get; set; }
		StockArticleDto StockArticle { get; set; }
		int StockArticleId { get; set; }
		StockLevelDataType StockLevelDataType { get; set; }
		double StockQuantity { get; set; }
		int StorageId { get; set; }
		TrackingDto Tracking { get; set; }
		int TrackingId { get; set; }
		int? UniqueBookingId { get; set; }
		double Width { get; set; }

		double? Price { get; set; }

		// another version's member (053's stock levels screen shows it on a level under its threshold)
		string StockQuantityThresholdMessage { get; set; }
	}
}
