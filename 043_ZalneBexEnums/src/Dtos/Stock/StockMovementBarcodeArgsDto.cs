namespace ZalneBex.Stock
{
	/// <summary>
	/// The arguments of a stock movement barcode query (StockMovementApiClient.GetStockMovementBarcodeInfos).
	/// </summary>
	public class StockMovementBarcodeArgsDto
	{
	}
}
