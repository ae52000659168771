/*
 * Keys treatment saves by Id; the explicit indexer passes lookups made through
 * ITreatmentSaveKeyList to the inherited indexer.
 */
using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// TreatmentSaveKeyList interface.
    /// </summary>
    public interface ITreatmentSaveKeyList : IKeyList<int, ITreatmentSave>
    {
    }

    public class TreatmentSaveKeyList : KeyList<int, ITreatmentSave>, ITreatmentSaveKeyList
    {
        #region Methods

        /// <summary>
        /// Returns Id as the key, the same int that the indexer takes for lookup.
        /// </summary>
        protected override int GetKeyForItem(ITreatmentSave classLowerName)
        {
            return classLowerName.Id;
        }

        #endregion Methods

        ITreatmentSave IKeyList<int, ITreatmentSave>.this[int key]
        {
            get
            {
                return base[key];
            }
        }
    }
}
