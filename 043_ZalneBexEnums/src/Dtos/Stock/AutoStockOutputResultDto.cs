namespace ZalneBex.Stock
{
	/// <summary>
	/// The result of one automatic stock output (StockMovementApiClient).
	/// </summary>
	public class AutoStockOutputResultDto : IAutoStockOutputResultDto
	{
	}
}
