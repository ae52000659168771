namespace Jalvavel.Stock.StorageThresholds
{
    /// <summary>
    /// The minimum and maximum stock of an article for a company, optionally per storage or location and
    /// per length and width.
    /// </summary>
    public class StorageThreshold : IStorageThresholdShared
    {
        public int CompanyId { get; set; }

        public int StockArticleId { get; set; }

        public int? StorageId { get; init; }

        public int? LocationId { get; init; }

        public double Length { get; init; }

        public double Width { get; init; }

        public double? Minimum { get; init; }

        public double? Maximum { get; init; }
    }
}
