/*
 * Records one status entry for an order: an order id, an optional employee id, a status value and
 * the time it took effect, each stored exactly as set.
 */
using System;
using System.Diagnostics;

using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
	[DebuggerDisplay("OrderId={this.OrderId}, EmployeeId={this.EmployeeId}, Status={this.Status}, StatusDateTime={this.StatusDateTime}")]
	public class OrderStatusSave : IOrderStatusSave, ILogicObject
	{
		int orderId;
		/// <summary>
		/// OrderStatus.OrderId
		/// </summary>
		public int OrderId
		{
			get { return orderId; }
			set { orderId = value; }
		}
		/// <summary>
		/// Nullable, so a status entry can be stored with no employee attached.
		/// </summary>
		int? employeeId;
		/// <summary>
		/// OrderStatus.EmployeeId
		/// </summary>
		public int? EmployeeId
		{
			get { return employeeId; }
			set { employeeId = value; }
		}
		OrderStatusValue status;
		/// <summary>
		/// OrderStatus.Status
		/// </summary>
		public OrderStatusValue Status
		{
			get { return status; }
			set { status = value; }
		}
		DateTime statusDateTime;
		/// <summary>
		/// OrderStatus.StatusDateTime
		/// </summary>
		public DateTime StatusDateTime
		{
			get { return statusDateTime; }
			set { statusDateTime = value; }
		}
	}
}
