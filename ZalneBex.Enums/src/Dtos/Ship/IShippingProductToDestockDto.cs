using System.Collections.Generic;

namespace ZalneBex.Ship
{
	/// <summary>
	/// A shipped product to take out of stock.
	/// </summary>
	public interface IShippingProductToDestockDto
	{
		int? PackageDetailId { get; set; }

		int? PackageId { get; set; }

		int? ShipmentDetailId { get; set; }

		int? ShipmentId { get; set; }

		List<IShippingProductToDestockStockLevelBookingDto> StockLevelBookingList { get; set; }
	}
}
