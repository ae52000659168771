namespace ZalneBex.Ship
{
	/// <summary>
	/// One stock level booking a shipped product is taken out of stock from.
	/// </summary>
	public interface IShippingProductToDestockStockLevelBookingDto
	{
		int? TrackingId { get; set; }

		int? LocationId { get; set; }

		int? ProjectId { get; set; }

		int? ContractId { get; set; }

		int? BookingId { get; set; }

		double Quantity { get; set; }
	}
}
