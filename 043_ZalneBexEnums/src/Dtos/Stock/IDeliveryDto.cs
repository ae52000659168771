namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock delivery (BackendApiCallerImportData.ImportStockDeliveries).
	/// </summary>
	public interface IDeliveryDto
	{
	}
}
