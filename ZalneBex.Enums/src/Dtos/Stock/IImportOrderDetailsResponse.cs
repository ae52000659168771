namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IImportOrderDetailsResponse
	{
		int[] ClearedPurchaseRequest { get; set; }
		OrderDetailDtoList OrderDetailDtoList { get; set; }
	}
}
