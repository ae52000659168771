using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock back-end (Jalvavel.Processes.Base BackendApi clients).
	/// </summary>
	public class StockLevelDto : IStockLevelDto
	{
		public double AvailableQuantity { get; set; }
		public double BookedQuantity { get; set; }
		public string CertificateNumber { get; set; }
		public string CertificateTypeText { get; set; }
		public IContractDto Contract { get; set; }
		public string HeatsText { get; set; }
		public double Length { get; set; }
		public LocationDto Location { get; set; }
		public int LocationId { get; set; }
		public double OptionQuantity { get; set; }
		public double? OrderedQuantity { get; set; }
		public PlateOffcutDto PlateOffcut { get; set; }
		public int? PlateOffcutId { get; set; }
		public IProjectDto Project { get; set; }
		public double? PurchReqQuantity { get; set; }
		public StockArticleDto StockArticle { get; set; }
		public int StockArticleId { get; set; }
		public StockLevelDataType StockLevelDataType { get; set; }
		public double StockQuantity { get; set; }
		public int StorageId { get; set; }
		public TrackingDto Tracking { get; set; }
		public int TrackingId { get; set; }
		public int? UniqueBookingId { get; set; }
		public double Width { get; set; }

		public double? Price { get; set; }

		// another version's member (053's stock levels screen shows it on a level under its threshold; the threshold transform of 062 whose body did not come would set it)
		public string StockQuantityThresholdMessage { get; set; }

		/// <summary>
		/// A shallow copy (ShipmentService copies a stock level before it sets the quantity to take out).
		/// </summary>
		public object Clone() => MemberwiseClone();
	}
}
