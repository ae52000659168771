namespace ZalneBex.Stock
{
	/// <summary>
	/// The filter of a stock movement query.
	/// </summary>
	public interface IStockMovementFilterDto
	{
	}
}
