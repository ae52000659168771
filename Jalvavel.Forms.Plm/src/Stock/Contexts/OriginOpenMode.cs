/*
 * Two open modes with default values: StockArticles 0, Thresholds 1.
 */
namespace Jalvavel.Forms.Plm.Stock.Contexts
{
	public enum OriginOpenMode
	{
		StockArticles,
		Thresholds
	}
}
