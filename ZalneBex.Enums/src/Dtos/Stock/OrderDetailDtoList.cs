using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The lines of an order, as the order services save and read them.
	/// </summary>
	public class OrderDetailDtoList : List<OrderDetailDto>
	{
		public OrderDetailDtoList()
		{
		}

		public OrderDetailDtoList(IEnumerable<OrderDetailDto> collection) : base(collection)
		{
		}
	}
}
