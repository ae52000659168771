using ValvoNia.Base.Enums;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IStorageThresholdDto : IDto
	{
		int CompanyId { get; set; }
		int Id { get; set; }
		double Length { get; set; }
		int? LocationId { get; set; }
		string LocationName { get; set; }
		double? Maximum { get; set; }
		double? Minimum { get; set; }
		Profile_Category ProfileCategory { get; set; }
		int StockArticleId { get; set; }
		string StockArticleName { get; set; }
		IStockArticleDto StockArticle { get; set; }
		int StockArticlesId { get; set; }
		string StorageName { get; set; }
		int? StorageId { get; set; }
		double Width { get; set; }
	}
}
