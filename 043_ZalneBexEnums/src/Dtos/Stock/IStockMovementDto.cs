namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock movement of the stock back-end.
	/// </summary>
	public interface IStockMovementDto
	{
	}
}
