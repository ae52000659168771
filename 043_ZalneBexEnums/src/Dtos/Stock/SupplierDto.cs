namespace ZalneBex.Stock
{
	/// <summary>
	/// A supplier (StockMgrApiClient.GetSuppliers).
	/// </summary>
	public class SupplierDto : ISupplierDto
	{
	}
}
