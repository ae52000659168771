using System;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class IncomingBookingInfoDto : IIncomingBookingInfoDto
	{
		public DateTime? BookingDateTime { get; set; }

		public string ContractName { get; set; }

		public string NestingNumber { get; set; }

		public string ProjectName { get; set; }

		public double? Quantity { get; set; }

		public double? Weight { get; set; }

		public int WeekNumber { get; set; }

		public string StockArticleNumber { get; set; }
	}
}
