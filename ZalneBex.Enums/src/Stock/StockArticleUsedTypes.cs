namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// Unknown is 0.
	/// </summary>
	public enum StockArticleUsedTypes
	{
		Unknown,
		NotUsed,
		HasMovementWithPrice,
		Used,
		/// <summary>Code 1 of prc_STA_IsUsedByStockArticleId, named by NormeLin.Base StockArticle_Factory (another version); no part gives its value.</summary>
		Full = 4,
		/// <summary>Codes 2 and 3 of prc_STA_IsUsedByStockArticleId, combined with Full as a flag by NormeLin.Base StockArticle_Factory (another version); no part gives its value.</summary>
		DocumentItem = 8,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		NoCheck = 9
	}
}
