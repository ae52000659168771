using ValvoNia.Base.Enums;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IStockArticleProfileCategoryDto
	{
		Profile_Category ProfileCategory { get; set; }
		int StockArticleId { get; set; }
	}
}
