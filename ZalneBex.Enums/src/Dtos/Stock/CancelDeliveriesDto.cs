namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public class CancelDeliveriesDto
	{
		public int BookingId { get; set; }
		public int DeliveryDetailId { get; set; }
		public int DeliveryId { get; set; }
		public double QuantityToCancel { get; set; }
		public int TrackingId { get; set; }
	}
}
