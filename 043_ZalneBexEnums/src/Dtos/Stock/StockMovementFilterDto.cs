namespace ZalneBex.Stock
{
	/// <summary>
	/// The filter of a stock movement query (StockMovementApiClient.GetStockMovements).
	/// </summary>
	public class StockMovementFilterDto : IStockMovementFilterDto
	{
	}
}
