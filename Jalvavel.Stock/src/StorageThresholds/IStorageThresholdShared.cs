/*
 * Init-only subset of a threshold without its id, company or article; values cannot change after
 * object initialization.
 */
namespace Jalvavel.Stock.StorageThresholds
{
    public interface IStorageThresholdShared
    {
        #region Properties

        int? StorageId { get; init; }

        int? LocationId { get; init; }

        double Length { get; init; }

        double Width { get; init; }

        double? Minimum { get; init; }

        double? Maximum { get; init; }

        #endregion Properties
    }
}
