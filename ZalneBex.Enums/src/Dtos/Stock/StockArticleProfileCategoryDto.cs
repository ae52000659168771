using ValvoNia.Base.Enums;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class StockArticleProfileCategoryDto : IStockArticleProfileCategoryDto
	{
		public Profile_Category ProfileCategory { get; set; }
		public int StockArticleId { get; set; }
	}
}
