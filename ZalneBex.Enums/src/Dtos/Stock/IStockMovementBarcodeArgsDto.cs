using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IStockMovementBarcodeArgsDto
	{
		DateTime DateTime { get; set; }
		TrackingExpandMode ExpandMode { get; set; }
		int StockMovementId { get; set; }
	}
}
