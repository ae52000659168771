/*
 * Groups four optional ids for selecting storage thresholds by company, stock article, storage and
 * location.
 */
namespace ZalneBex.Default.Entities.Stock.StorageThreshold;

public readonly record struct StorageThresholdFilter(
    int? CompanyId,
    int? StockArticleId,
    int? StorageId,
    int? LocationId
);
