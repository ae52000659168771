using System.Collections.Generic;
using ZalneBex.Base;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class DeliveryDetailDto : IDeliveryDetailDto
	{
		public double? AdditionalCost { get; set; }
		public double? Amount { get; set; }
		public int DeliveryDetailOrderNumber { get; set; }
		public int DeliveryId { get; set; }
		public int Id { get; set; }
		public bool IsDirectOutput { get; set; }
		public double Length { get; set; }
		public ILocationDto Location { get; set; }
		public string NewTrackingNumber { get; set; }
		public string NewTrackingRollingNumber { get; set; }
		public IOrderDetailDto OrderDetail { get; set; }
		public int? OrderDetailId { get; set; }
		public double? Price { get; set; }
		public double Quantity { get; set; }
		public bool SetAsCleared { get; set; }
		public IStockArticleDto StockArticle { get; set; }
		public int? StockArticleId { get; set; }
		public string TrackingComment { get; set; }
		public List<TrackingDto> Trackings { get; set; }
		public IUnitDto Unit { get; set; }
		public int? UnitId { get; set; }
		public string UnitName { get; set; }
		public bool UnitaryTrackings { get; set; }
		public double? Weight { get; set; }
		public double Width { get; set; }

		public DeliveryDetailProjectDtoList DeliveryDetailProjects { get; set; }

		public StorageDto Storage { get; set; }

		/// <summary>
		/// A shallow copy (053's delivery trackings dialog edits a copy of the line, so a cancel leaves the line as it was).
		/// </summary>
		public object Clone() => MemberwiseClone();
	}
}
