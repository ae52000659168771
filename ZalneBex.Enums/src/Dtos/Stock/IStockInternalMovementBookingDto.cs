namespace ZalneBex.Stock
{
	/// <summary>
	/// A booking that follows an internal stock movement, with the quantity moved to the destination
	/// (Jalvavel.Logic's StockMovementService.SaveInternalMovements; the internal movement screen fills it).
	/// </summary>
	public interface IStockInternalMovementBookingDto : IDto
	{
		int Id { get; set; }
		double DestinationQuantity { get; set; }
	}
}
