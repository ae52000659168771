using System.Collections.Generic;
using ZalneBex.Base;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IDeliveryDetailDto : IDto, System.ICloneable
	{
		double? AdditionalCost { get; set; }
		double? Amount { get; set; }
		int DeliveryDetailOrderNumber { get; set; }
		int DeliveryId { get; set; }
		int Id { get; set; }
		bool IsDirectOutput { get; set; }
		double Length { get; set; }
		ILocationDto Location { get; set; }
		string NewTrackingNumber { get; set; }
		string NewTrackingRollingNumber { get; set; }
		IOrderDetailDto OrderDetail { get; set; }
		int? OrderDetailId { get; set; }
		double? Price { get; set; }
		double Quantity { get; set; }
		bool SetAsCleared { get; set; }
		IStockArticleDto StockArticle { get; set; }
		int? StockArticleId { get; set; }
		string TrackingComment { get; set; }
		List<TrackingDto> Trackings { get; set; }
		IUnitDto Unit { get; set; }
		int? UnitId { get; set; }
		string UnitName { get; set; }
		bool UnitaryTrackings { get; set; }
		double? Weight { get; set; }
		double Width { get; set; }

		DeliveryDetailProjectDtoList DeliveryDetailProjects { get; set; }

		StorageDto Storage { get; set; }
	}
}
