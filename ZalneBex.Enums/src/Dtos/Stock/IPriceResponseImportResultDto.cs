namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPriceResponseImportResultDto
	{
		string Details { get; set; }
		string Dimensions { get; set; }
		string KeyTrad { get; set; }
		string KeyTradEN { get; set; }
		int LineNumber { get; set; }

		int Index { get; set; }
		string StockArticleName { get; set; }
	}
}
