using System;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Feedback;
using ZalneBex.Stock;

namespace ZalneBex.Feedback
{
	/// <summary>
	/// A bar of a production feedback, as the stock sees it.
	/// </summary>
	public interface IFeedbackBarStockDto : IDto
	{
		int BarId { get; set; }

		int CompanyId { get; set; }

		int? ContractId { get; set; }

		string ContractName { get; set; }

		DateTime DateTime { get; set; }

		int FfcId { get; set; }

		double Length { get; set; }

		int MaterialId { get; set; }

		string MaterialName { get; set; }

		string Message { get; set; }

		int? NestingId { get; set; }

		string NestingName { get; set; }

		string NestingTrackingNumber { get; set; }

		NestingType NestingType { get; set; }

		StockLevelDto OutputStockLevel { get; set; }

		int? PlateOffcutId { get; set; }

		string PlateOffcutName { get; set; }

		DateTime ProcessDateTime { get; set; }

		int ProfileId { get; set; }

		string ProfileName { get; set; }

		int? ProjectId { get; set; }

		string ProjectName { get; set; }

		double? ScrapComputedLength { get; set; }

		int ScrapLocationId { get; set; }

		double? ScrapRealLength { get; set; }

		int ScrapStorageId { get; set; }

		double? ScrapWidth { get; set; }

		FeedbackBarStockStatus Status { get; set; }

		string TrackingNumber { get; set; }

		int? TreatmentId { get; set; }

		string TreatmentName { get; set; }

		double Width { get; set; }

		string WsName { get; set; }

		int PiecesQuantityDone { get; set; }

		// held by FeedbackBarStockDto (the one implementation); 053's stock view models read it through this interface
		string LocationName { get; set; }

		string StorageName { get; set; }
	}
}
