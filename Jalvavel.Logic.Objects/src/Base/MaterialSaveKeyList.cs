/*
 * Keys material saves by Id; the explicit indexer passes lookups made through IMaterialSaveKeyList
 * to the inherited indexer.
 */
namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// MaterialSaveKeyList interface.
    /// </summary>
    public interface IMaterialSaveKeyList : IKeyList<int, IMaterialSave>
    {
    }

    public class MaterialSaveKeyList : KeyList<int, IMaterialSave>, IMaterialSaveKeyList
    {
        #region Methods

        /// <summary>
        /// Returns Id as the item's key, matching the int key that the indexer takes.
        /// </summary>
        protected override int GetKeyForItem(IMaterialSave materialSave)
        {
            return materialSave.Id;
        }

        #endregion Methods

        IMaterialSave IKeyList<int, IMaterialSave>.this[int key]
        {
            get
            {
                return base[key];
            }
        }
    }
}
