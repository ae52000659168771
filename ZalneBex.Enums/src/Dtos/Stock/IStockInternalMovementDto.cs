using System;
using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IStockInternalMovementDto : IDto
	{
		List<StockInternalMovementBookingDto> Bookings { get; set; }
		int CompanyId { get; set; }
		int CurrentLocationId { get; set; }
		DateTime Datetime { get; set; }
		int DestinationLocationId { get; set; }
		double DestinationQuantity { get; set; }
		double Length { get; set; }
		bool OnlyMoveNonbooked { get; set; }
		int? PlateOffcutId { get; set; }
		int StockArticleId { get; set; }
		int TrackingId { get; set; }
		double Width { get; set; }
	}
}
