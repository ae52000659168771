namespace ZalneBex.Stock
{
	/// <summary>
	/// The result of one automatic stock output.
	/// </summary>
	public interface IAutoStockOutputResultDto
	{
	}
}
