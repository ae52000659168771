namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock article (StockManagementApiClient).
	/// </summary>
	public class StockArticleDto : IStockArticleDto
	{
	}
}
