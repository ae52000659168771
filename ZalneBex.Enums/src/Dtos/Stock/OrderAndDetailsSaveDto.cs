using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class OrderAndDetailsSaveDto : IOrderAndDetailsSaveDto
	{
		public int? EmployeeId { get; set; }

		public List<OrderDetailSaveDto> Details { get; set; }
		public OrderSaveDto Order { get; set; }
		public OrderStatusSaveDto StatusHistoryToCreate { get; set; }
	}
}
