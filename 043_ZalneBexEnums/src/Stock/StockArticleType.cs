using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// Unknown is 0.
	/// </summary>
	public enum StockArticleType
	{
		Unknown,
		Profile,
		Product,
		CatalogPart
	}
}
