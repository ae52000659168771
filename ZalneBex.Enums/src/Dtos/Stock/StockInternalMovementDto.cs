using System.Collections.Generic;
using System;

namespace ZalneBex.Stock
{
	/// <summary>
	/// An internal stock movement (StockMovementApiClient.SaveInternalMovements).
	/// </summary>
	public class StockInternalMovementDto : IStockInternalMovementDto
	{
		public List<StockInternalMovementBookingDto> Bookings { get; set; }
		public int CompanyId { get; set; }
		public int CurrentLocationId { get; set; }
		public DateTime Datetime { get; set; }
		public int DestinationLocationId { get; set; }
		public double DestinationQuantity { get; set; }
		public double Length { get; set; }
		public bool OnlyMoveNonbooked { get; set; }
		public int? PlateOffcutId { get; set; }
		public int StockArticleId { get; set; }
		public int TrackingId { get; set; }
		public double Width { get; set; }
	}
}
