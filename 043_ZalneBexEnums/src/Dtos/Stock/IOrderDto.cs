namespace ZalneBex.Stock
{
	/// <summary>
	/// A supplier order.
	/// </summary>
	public interface IOrderDto
	{
	}
}
