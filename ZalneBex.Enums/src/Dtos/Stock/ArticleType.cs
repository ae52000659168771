namespace ZalneBex.Stock
{
	/// <summary>
	/// The kind of a stock article that the threshold levels tell apart (Jalvavel.Logic StockManagementService's
	/// GetStockLevels, another version); no part gives the values (chosen).
	/// </summary>
	public enum ArticleType
	{
		MasterPlate = 1,
		Plus = 2
	}
}
