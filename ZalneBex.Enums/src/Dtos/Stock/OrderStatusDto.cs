using ZalneBex.Base;
using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class OrderStatusDto : IOrderStatusDto
	{
		public int? EmployeeId { get; set; }
		public int OrderId { get; set; }
		public OrderStatusValue Status { get; set; }
		public DateTime StatusDateTime { get; set; }

		public DateTime CreationDateTime { get; set; }

		public string CreationUserName { get; set; }

		public IEmployeeDto Employee { get; set; }

		// A copy that 053's order screen takes of the last status (as OrderDetailProjectDto's).
		public object Clone() => MemberwiseClone();
	}
}
