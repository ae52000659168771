/*
 * Describes a mutable threshold for one stock article in a company; storage, location, minimum and
 * maximum are optional, while both dimensions are required.
 */
namespace Jalvavel.Stock.StorageThresholds
{
    public interface IStorageThreshold
    {
        int Id { get; set; }

        int CompanyId { get; set; }

        int StockArticleId { get; set; }

        int? StorageId { get; set; }

        int? LocationId { get; set; }

        double Length { get; set; }

        double Width { get; set; }

        double? Minimum { get; set; }

        double? Maximum { get; set; }
    }
}
