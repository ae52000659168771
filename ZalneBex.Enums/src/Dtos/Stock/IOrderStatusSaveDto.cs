using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public interface IOrderStatusSaveDto
	{
		int? EmployeeId { get; set; }

		int OrderId { get; set; }

		OrderStatusValue Status { get; set; }

		DateTime StatusDateTime { get; set; }
	}
}
