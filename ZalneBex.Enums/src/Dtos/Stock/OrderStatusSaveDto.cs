using ZalneBex.Enums.Stock;
using System;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class OrderStatusSaveDto : IOrderStatusSaveDto
	{
		public int? EmployeeId { get; set; }
		public int OrderId { get; set; }
		public OrderStatusValue Status { get; set; }
		public DateTime StatusDateTime { get; set; }
	}
}
