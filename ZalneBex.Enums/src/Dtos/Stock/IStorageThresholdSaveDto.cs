namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IStorageThresholdSaveDto
	{
		int CompanyId { get; set; }
		int Id { get; set; }
		double Length { get; set; }
		int? LocationId { get; set; }
		double? Maximum { get; set; }
		double? Minimum { get; set; }
		int StockArticleId { get; set; }
		int? StorageId { get; set; }
		double Width { get; set; }
	}
}
