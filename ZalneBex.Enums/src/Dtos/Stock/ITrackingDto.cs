using System.Collections.Generic;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface ITrackingDto : IDto, System.ICloneable
	{
		double? BatchPrice { get; set; }
		ICertificateDto Certificate { get; set; }
		int? CertificateId { get; set; }

		// the certificate's number and whether the tracking has one (053's TrackingViewModel shows them)
		string CertificateNumber { get; set; }

		bool CertificateFlag { get; set; }
		string Code { get; set; }
		string Comment { get; set; }
		int CompanyId { get; set; }
		IDeliveryDto Delivery { get; set; }
		IDeliveryDetailDto DeliveryDetail { get; set; }
		int? DeliveryDetailId { get; set; }
		string HeatNumbers { get; set; }
		HeatDtoList Heats { get; set; }
		int Id { get; set; }
		bool IsLinkedToNST { get; set; }
		double Length { get; set; }
		ILocationDto Location { get; set; }
		int? LocationId { get; set; }
		string Number { get; set; }
		int? OrderDetailId { get; set; }
		int? OrderId { get; set; }
		PlateOffcutDto PlateOffcut { get; set; }
		int? PlateOffcutId { get; set; }
		string PlateOffcutName { get; set; }
		int? Quantity { get; set; }
		string RollingNumber { get; set; }
		TrackingStatus Status { get; set; }
		IStockArticleDto StockArticle { get; set; }
		int StockArticleId { get; set; }
		int? StockMovementId { get; set; }
		double? Weight { get; set; }
		double Width { get; set; }

		// held by TrackingDto (the one implementation); 053's stock view models read it through this interface
		TrackingOriginDtoList TrackingOrigins { get; set; }
	}
}
