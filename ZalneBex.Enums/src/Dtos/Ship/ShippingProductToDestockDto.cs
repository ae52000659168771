using System.Collections.Generic;
using System.Linq;

namespace ZalneBex.Ship
{
	/// <summary>
	/// A shipped product to take out of stock, as the destock route of the back-end API (177's ShipmentController) reads
	/// it from its body and the destock screen (053's ShippingProductDestockControl) fills it. The bookings are held as
	/// their class, so that the body's list can be read.
	/// </summary>
	public class ShippingProductToDestockDto : IShippingProductToDestockDto
	{
		public int? PackageDetailId { get; set; }

		public int? PackageId { get; set; }

		public int? ShipmentDetailId { get; set; }

		public int? ShipmentId { get; set; }

		public List<ShippingProductToDestockStockLevelBookingDto> StockLevelBookingList { get; set; }

		List<IShippingProductToDestockStockLevelBookingDto> IShippingProductToDestockDto.StockLevelBookingList
		{
			get => StockLevelBookingList?.Cast<IShippingProductToDestockStockLevelBookingDto>().ToList();
			set => StockLevelBookingList = value?.Cast<ShippingProductToDestockStockLevelBookingDto>().ToList();
		}
	}
}
