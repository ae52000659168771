namespace ZalneBex.Ship
{
	/// <summary>
	/// One stock level booking a shipped product is taken out of stock from (see ShippingProductToDestockDto).
	/// </summary>
	public class ShippingProductToDestockStockLevelBookingDto : IShippingProductToDestockStockLevelBookingDto
	{
		public int? TrackingId { get; set; }

		public int? LocationId { get; set; }

		public int? ProjectId { get; set; }

		public int? ContractId { get; set; }

		public int? BookingId { get; set; }

		public double Quantity { get; set; }
	}
}
