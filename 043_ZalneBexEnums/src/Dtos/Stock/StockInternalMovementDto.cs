namespace ZalneBex.Stock
{
	/// <summary>
	/// An internal stock movement (StockMovementApiClient.SaveInternalMovements).
	/// </summary>
	public class StockInternalMovementDto
	{
	}
}
