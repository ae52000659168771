namespace ZalneBex.Stock
{
	/// <summary>
	/// A project that a stock movement is allotted to.
	/// </summary>
	public interface IStockMovementProjectDto
	{
	}
}
