namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock article.
	/// </summary>
	public interface IStockArticleDto
	{
	}
}
