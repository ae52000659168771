namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock back-end (Jalvavel.Processes.Base BackendApi clients).
	/// </summary>
	public class ImportOrderDetailsResponse : IImportOrderDetailsResponse
	{
		public int[] ClearedPurchaseRequest { get; set; }
		public OrderDetailDtoList OrderDetailDtoList { get; set; }
	}
}
