using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IOrderStatusDto
	{
		int? EmployeeId { get; set; }
		int OrderId { get; set; }
		OrderStatusValue Status { get; set; }
		DateTime StatusDateTime { get; set; }
	}
}
