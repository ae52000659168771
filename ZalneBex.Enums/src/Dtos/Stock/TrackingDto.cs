using System.Collections.Generic;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock back-end (Jalvavel.Processes.Base BackendApi clients).
	/// </summary>
	public class TrackingDto : ITrackingDto
	{
		public double? BatchPrice { get; set; }
		public ICertificateDto Certificate { get; set; }
		public int? CertificateId { get; set; }

		public string CertificateNumber { get; set; }

		public bool CertificateFlag { get; set; }
		public string Code { get; set; }
		public string Comment { get; set; }
		public int CompanyId { get; set; }
		public IDeliveryDto Delivery { get; set; }
		public IDeliveryDetailDto DeliveryDetail { get; set; }
		public int? DeliveryDetailId { get; set; }
		public string HeatNumbers { get; set; }
		public HeatDtoList Heats { get; set; }
		public int Id { get; set; }
		public bool IsLinkedToNST { get; set; }
		public double Length { get; set; }
		public ILocationDto Location { get; set; }
		public int? LocationId { get; set; }
		public string Number { get; set; }
		public int? OrderDetailId { get; set; }
		public int? OrderId { get; set; }
		public PlateOffcutDto PlateOffcut { get; set; }
		public int? PlateOffcutId { get; set; }
		public string PlateOffcutName { get; set; }
		public int? Quantity { get; set; }
		public string RollingNumber { get; set; }
		public TrackingStatus Status { get; set; }
		public IStockArticleDto StockArticle { get; set; }
		public int StockArticleId { get; set; }
		public int? StockMovementId { get; set; }
		public double? Weight { get; set; }
		public double Width { get; set; }

		public TrackingOriginDtoList TrackingOrigins { get; set; }
	
		/// <summary>
		/// A shallow copy (StockMovementService.SaveStockInput keeps the tracking as it came before it creates a new one).
		/// </summary>
		public object Clone() => MemberwiseClone();
	}
}
