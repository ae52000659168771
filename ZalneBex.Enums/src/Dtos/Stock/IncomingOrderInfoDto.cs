using System;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class IncomingOrderInfoDto : IIncomingOrderInfoDto
	{
		public DateTime? DeliveryDateTime { get; set; }

		public string OrderNumber { get; set; }

		public double? Quantity { get; set; }

		public string SupplierName { get; set; }

		public double? Weight { get; set; }

		public int WeekNumber { get; set; }
	}
}
