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
		CatalogPart,
		/// <summary>Type read from a row that holds none (NormeLin.Base StockArticleMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
		Undefined = 4
	}
}
