using System;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Feedback;
using ZalneBex.Stock;

namespace ZalneBex.Feedback
{
	/// <summary>
	/// A bar of a production feedback, as the stock sees it (StockMovementApiClient, StockManagementApiClient).
	/// </summary>
	public class FeedbackBarStockDto : IFeedbackBarStockDto
	{
		public int BarId { get; set; }

		public int CompanyId { get; set; }

		public int? ContractId { get; set; }

		public string ContractName { get; set; }

		public DateTime DateTime { get; set; }

		public int FfcId { get; set; }

		public double Length { get; set; }

		public int? LocationId { get; set; }

		public string LocationName { get; set; }

		public int MaterialId { get; set; }

		public string MaterialName { get; set; }

		public string Message { get; set; }

		public int? NestingId { get; set; }

		public string NestingName { get; set; }

		public string NestingTrackingNumber { get; set; }

		public NestingType NestingType { get; set; }

		public int? PlateOffcutId { get; set; }

		public string PlateOffcutName { get; set; }

		public DateTime ProcessDateTime { get; set; }

		public int ProfileId { get; set; }

		public string ProfileName { get; set; }

		public int? ProjectId { get; set; }

		public string ProjectName { get; set; }

		public double? ScrapComputedLength { get; set; }

		public int ScrapLocationId { get; set; }

		public double? ScrapRealLength { get; set; }

		public int ScrapStorageId { get; set; }

		public double? ScrapWidth { get; set; }

		public FeedbackBarStockStatus Status { get; set; }

		public int? StorageId { get; set; }

		public string StorageName { get; set; }

		public string TrackingNumber { get; set; }

		public int? TreatmentId { get; set; }

		public string TreatmentName { get; set; }

		public double Width { get; set; }

		public string WsName { get; set; }

		public StockLevelDto OutputStockLevel { get; set; }

		public int PiecesQuantityDone { get; set; }
	}
}
