namespace Jalvavel.Stock.StorageThresholds
{
    /// <summary>
    /// Has no Id, CompanyId or StockArticleId; those belong to IStorageThreshold.
    /// </summary>
    public interface IStorageThresholdShared
    {
        #region Properties

        int? StorageId { get; set; }

        int? LocationId { get; set; }

        double Length { get; set; }

        double Width { get; set; }

        /// <summary>
        /// A null Minimum or Maximum leaves that bound unset.
        /// </summary>
        double? Minimum { get; set; }

        double? Maximum { get; set; }

        #endregion Properties
    }
}
