namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock movement of the stock back-end (StockMovementApiClient).
	/// </summary>
	public class StockMovementDto : IStockMovementDto
	{
	}
}
