using ZalneBex.Base;
using ZalneBex.Nesting;

namespace ZalneBex.Stock
{
	/// <summary>
	/// What the stock back-end reads from a tracking barcode (StockMovementApiClient.GetStockMovementBarcodeInfos).
	/// </summary>
	public class TrackingBarcodeInfoDto : ITrackingBarcodeInfoDto
	{
		public double Length { get; set; }
		public LocationDto Location { get; set; }
		public PlateOffcutDto PlateOffcut { get; set; }
		public TrackingDto Tracking { get; set; }
		public double Width { get; set; }
	}
}
