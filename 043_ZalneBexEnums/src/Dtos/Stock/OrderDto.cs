namespace ZalneBex.Stock
{
	/// <summary>
	/// A supplier order (OrderApiClient).
	/// </summary>
	public class OrderDto : IOrderDto
	{
	}
}
