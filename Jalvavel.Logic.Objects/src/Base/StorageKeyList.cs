/*
 * Keys storage objects by Id; the explicit indexer passes lookups through IStorageKeyList to the
 * inherited indexer.
 */
namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// StorageKeyList interface.
    /// </summary>
    public interface IStorageKeyList : IKeyList<int, IStorage>
    {
    }

    public class StorageKeyList : KeyList<int, IStorage>, IStorageKeyList
    {
        #region Methods

        /// <summary>
        /// The key is the storage Id, the same int the indexer takes.
        /// </summary>
        protected override int GetKeyForItem(IStorage storageSave)
        {
            return storageSave.Id;
        }

        #endregion Methods

        IStorage IKeyList<int, IStorage>.this[int key]
        {
            get
            {
                return base[key];
            }
        }
    }
}
