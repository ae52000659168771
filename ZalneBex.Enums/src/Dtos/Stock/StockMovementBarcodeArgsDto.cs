using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The arguments of a stock movement barcode query (StockMovementApiClient.GetStockMovementBarcodeInfos).
	/// </summary>
	public class StockMovementBarcodeArgsDto : IStockMovementBarcodeArgsDto
	{
		public DateTime DateTime { get; set; }
		public TrackingExpandMode ExpandMode { get; set; }
		public int StockMovementId { get; set; }

		/// <summary>The tracking number scanned with the movement (the back-end API's barcode route logs it).</summary>
		public string TrackingNumber { get; set; }
	}
}
