using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public class CancelDeliveriesResultDto
	{
		public bool IsSuccess { get; set; }
		public List<OrderDto> UpdatedOrders { get; set; }
	}
}
