namespace ZalneBex.Stock
{
	/// <summary>
	/// What the stock back-end reads from a tracking barcode (StockMovementApiClient.GetStockMovementBarcodeInfos).
	/// </summary>
	public class TrackingBarcodeInfoDto : ITrackingBarcodeInfoDto
	{
	}
}
