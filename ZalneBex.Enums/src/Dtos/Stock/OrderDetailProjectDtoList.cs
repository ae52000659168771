using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The project shares of order lines, in the order they were added.
	/// </summary>
	public class OrderDetailProjectDtoList : List<OrderDetailProjectDto>, IOrderDetailProjectDtoList
	{
	}
}
