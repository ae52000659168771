namespace ZalneBex.Stock
{
	/// <summary>
	/// A booking that follows an internal stock movement, with the quantity moved to the destination.
	/// </summary>
	public class StockInternalMovementBookingDto : IStockInternalMovementBookingDto
	{
		public int Id { get; set; }
		public double DestinationQuantity { get; set; }
	}
}
