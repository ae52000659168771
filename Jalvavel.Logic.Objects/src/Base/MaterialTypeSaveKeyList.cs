
namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// MaterialTypeSaveKeyList interface.
    /// </summary>
    public interface IMaterialTypeSaveKeyList : IKeyList<int, IMaterialTypeSave>
    {
    }

    /// <summary>
    /// Key list exclusively made for <c>IMaterialTypeSaveKeyList</c>.
    /// </summary>
    public class MaterialTypeSaveKeyList : KeyList<int, IMaterialTypeSave>, IMaterialTypeSaveKeyList
    {
        /// <summary>
        /// Gets the key from a <c>MaterialType</c> object.
        /// </summary>
        /// <param name="materialType"><c>MaterialType</c> object</param>
        /// <returns>Key value</returns>
        protected override int GetKeyForItem(IMaterialTypeSave materialType)
        {
            // Keyed by Id, so ids must be unique within one list; new items still need distinct
            // ids to share a list.
            return materialType.Id;
        }

        /// <summary>
        /// Explicit interface indexer that forwards to the base lookup by key, so interface callers
        /// look items up by Id.
        /// </summary>
        IMaterialTypeSave IKeyList<int, IMaterialTypeSave>.this[int key]
        {
            get
            {
                return base[key];
            }
        }
    }
}
