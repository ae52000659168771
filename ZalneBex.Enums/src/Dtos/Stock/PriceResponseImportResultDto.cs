namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PriceResponseImportResultDto : IPriceResponseImportResultDto
	{
		public string Details { get; set; }
		public string Dimensions { get; set; }
		public string KeyTrad { get; set; }
		public string KeyTradEN { get; set; }
		public int LineNumber { get; set; }

		public int Index { get; set; }
		public string StockArticleName { get; set; }
	}
}
