using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IOrderAndDetailsSaveDto
	{
		int? EmployeeId { get; set; }

		List<OrderDetailSaveDto> Details { get; set; }
		OrderSaveDto Order { get; set; }
		OrderStatusSaveDto StatusHistoryToCreate { get; set; }
	}
}
