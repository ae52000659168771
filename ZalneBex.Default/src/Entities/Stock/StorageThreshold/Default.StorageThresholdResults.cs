/*
 * Pairs a stock article id with whether it has storage thresholds; the parameterless default is 0
 * and false.
 */
namespace ZalneBex.Default.Entities.Stock.StorageThreshold;

public class StorageThresholdResults {
    public sealed record HasThresholdsForStockArticle(int StockArticleId, bool HasStorageThresholds) {
        public HasThresholdsForStockArticle() : this(0, false) {
        }
    }
}
