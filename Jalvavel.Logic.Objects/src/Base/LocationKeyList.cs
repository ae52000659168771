/*
 * Keys location objects by their Id in a KeyList, and exposes the keyed lookup through
 * ILocationKeyList.
 */
namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// LocationKeyList interface.
    /// </summary>
    public interface ILocationKeyList : IKeyList<int, ILocation>
    {
    }

    public class LocationKeyList : KeyList<int, ILocation>, ILocationKeyList
    {
        #region Methods

        protected override int GetKeyForItem(ILocation storageSave)
        {
            return storageSave.Id;
        }

        #endregion Methods

        /// <summary>
        /// Explicit interface indexer forwards to the inherited indexer, so lookups through
        /// ILocationKeyList use the base lookup.
        /// </summary>
        ILocation IKeyList<int, ILocation>.this[int key]
        {
            get
            {
                return base[key];
            }
        }
    }
}
