using Jalvavel.Stock.StorageThresholds;

namespace Jalvavel.Stock.Services.DataBase.StorageThresholds;

public partial class StorageThresholdSharedValidator
{
    /// <summary>
    /// With both limits set, the minimum may not exceed the maximum.
    /// </summary>
    private static bool CheckRange(IStorageThresholdShared threshold) => threshold.Minimum <= threshold.Maximum;

    /// <summary>
    /// A threshold needs at least one of its limits.
    /// </summary>
    private static bool CheckSecondRange(IStorageThresholdShared threshold) => threshold.Minimum.HasValue || threshold.Maximum.HasValue;
}
