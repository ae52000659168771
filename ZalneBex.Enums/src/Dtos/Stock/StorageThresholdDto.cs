using ValvoNia.Base.Enums;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class StorageThresholdDto : IStorageThresholdDto
	{
		public int CompanyId { get; set; }
		public int Id { get; set; }
		public double Length { get; set; }
		public int? LocationId { get; set; }
		public double? Maximum { get; set; }
		public double? Minimum { get; set; }
		public Profile_Category ProfileCategory { get; set; }
		public int StockArticleId { get; set; }
		public string StockArticleName { get; set; }
		public IStockArticleDto StockArticle { get; set; }
		public int StockArticlesId { get; set; }
		public int? StorageId { get; set; }
		public double Width { get; set; }

		public string LocationName { get; set; }

		public string StorageName { get; set; }
	}
}
