using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The project shares of order lines, as the order services save them.
	/// </summary>
	public interface IOrderDetailProjectDtoList : IList<OrderDetailProjectDto>
	{
	}
}
