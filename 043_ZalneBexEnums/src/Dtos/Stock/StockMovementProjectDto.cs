namespace ZalneBex.Stock
{
	/// <summary>
	/// A project that a stock movement is allotted to (StockMovementApiClient.GetStockMovementProjects).
	/// </summary>
	public class StockMovementProjectDto : IStockMovementProjectDto
	{
	}
}
