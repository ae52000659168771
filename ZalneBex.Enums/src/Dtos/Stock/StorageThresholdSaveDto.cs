namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class StorageThresholdSaveDto : IStorageThresholdSaveDto
	{
		public int CompanyId { get; set; }
		public int Id { get; set; }
		public double Length { get; set; }
		public int? LocationId { get; set; }
		public double? Maximum { get; set; }
		public double? Minimum { get; set; }
		public int StockArticleId { get; set; }
		public int? StorageId { get; set; }
		public double Width { get; set; }
	}
}
