namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// Values combine as bits, with ProjectManagerStockArticle 9 = 1|8 and All 15.
	/// </summary>
	public enum BookingExpandMode
	{
		None = 0,
		ProjectManager = 1,
		Nesting = 2,
		Storage = 4,
		StockArticle = 8,
		ProjectManagerStockArticle = 9,
		All = 15
	}
}
