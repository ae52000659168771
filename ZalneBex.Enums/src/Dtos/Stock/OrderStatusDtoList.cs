using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A list of OrderStatusDto, in the order they were added.
	/// </summary>
	public class OrderStatusDtoList : List<OrderStatusDto>
	{
		public OrderStatusDtoList()
		{
		}

		public OrderStatusDtoList(IEnumerable<OrderStatusDto> collection) : base(collection)
		{
		}
	}
}
