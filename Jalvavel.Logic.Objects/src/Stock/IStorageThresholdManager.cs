using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Pending creates, updates and deletes of storage thresholds, by int key.
    /// </summary>
    public interface IStorageThresholdManager : IManager<int, IStorageThresholdSave, IStorageThresholdSaveKeyList>
    {
    }
}
