/*
 * Keeps IStorageThresholdSave items keyed by their Id; StorageThresholdManager uses this type for
 * ToUpdateList.
 */
namespace Jalvavel.Logic.Objects.Stock
{
  /// <summary>
  /// StorageThresholdSaveKeyList interface.
  /// </summary>
  public interface IStorageThresholdSaveKeyList : IKeyList<int, IStorageThresholdSave>
  {
  }

  public class StorageThresholdSaveKeyList : KeyList<int, IStorageThresholdSave>, IStorageThresholdSaveKeyList
  {
    protected override int GetKeyForItem(IStorageThresholdSave storageThreshold)
    {
      return storageThreshold.Id;
    }

    /// <summary>
    /// A getter-only indexer for IKeyList callers that passes the key to the base indexer.
    /// </summary>
    IStorageThresholdSave IKeyList<int, IStorageThresholdSave>.this[int key]
    {
      get { return base[key]; }
    }
  }
}
