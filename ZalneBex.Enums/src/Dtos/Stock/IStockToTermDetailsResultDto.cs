using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IStockToTermDetailsResultDto
	{
		double CurrentQuantity { get; set; }
		double? CurrentWeight { get; set; }
		double Length { get; set; }
		int StockArticleId { get; set; }
		double Width { get; set; }

		string CurrentQuantityThresholdMessage { get; set; }

		IEnumerable<IncomingBookingInfoDto> IncomingBookings { get; set; }
		IEnumerable<IncomingOrderInfoDto> IncomingOrders { get; set; }

		Dictionary<int, StockToTermWeekDto> Weeks { get; set; }
	}
}
